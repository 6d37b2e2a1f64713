// Stand-in for the rest of Jackrabbit's generated XPath parser (spi-commons): the parser state and
// token members that part 010's two productions call. Compiled into 010's own assembly (XPath is a partial class).
namespace org.apache.jackrabbit.spi.commons.query.xpath
{
	public class ParseException : java.lang.Exception
	{
		public ParseException() : base("parse error") { }
	}

	public class Token
	{
		public int kind;
	}

	public class SimpleNode
	{
		public SimpleNode(XPath parser, int id) { }

		public virtual void processToken(Token t) { }
	}

	public class JJTXPathState
	{
		private readonly System.Collections.Generic.Stack<SimpleNode> nodes = new System.Collections.Generic.Stack<SimpleNode>();

		public virtual void openNodeScope(SimpleNode n) { }

		public virtual void closeNodeScope(SimpleNode n, bool condition)
		{
			nodes.Push(n);
		}

		public virtual void clearNodeScope(SimpleNode n) { }

		public virtual SimpleNode popNode()
		{
			return nodes.Pop();
		}
	}

	public partial class XPath
	{
		protected internal JJTXPathState jjtree = new JJTXPathState();

		public int nextTokenKind = -1;

		public Token token = new Token();

		private int[] jj_la1 = new int[200];

		private int jj_gen;

		private int jj_ntk()
		{
			return nextTokenKind = token.kind;
		}

		private Token jj_consume_token(int kind)
		{
			if (token.kind != kind)
			{
				throw new ParseException();
			}
			nextTokenKind = -1;
			jj_gen++;
			return token;
		}

		public void Expr() { ExprSingle(); }

		public void ExprSingle() { }

		public void TypeDeclaration() { }

		public void CaseClause() { }
	}
}
