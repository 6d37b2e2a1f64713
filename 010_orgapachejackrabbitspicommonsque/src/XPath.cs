/*
 * These methods parse two grammar rules in a recursive-descent parser that builds a syntax tree
 * through jjtree. Each method opens a SimpleNode scope and consumes tokens by numeric kind. It
 * turns some consumed tokens into leaf nodes and calls other rule methods (ExprSingle, Expr,
 * TypeDeclaration, CaseClause), whose nodes end up inside the open scope. Lookahead uses the
 * cached nextTokenKind, or jj_ntk() when none is cached, and jj_la1 slots record jj_gen when an
 * optional or alternative branch is not taken. On an exception the open node is cleared and the
 * exception is rethrown; on normal exit it is closed.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;

#pragma warning disable 1591

namespace org.apache.jackrabbit.spi.commons.query.xpath
{
	public partial class XPath
	{
		/// <summary>
		/// Reads token kind 140 or 141, then one or more bindings and finally token 55 with an
		/// ExprSingle. Each binding is kind 50, an optional TypeDeclaration, token 45 and an
		/// ExprSingle, and bindings after the first are preceded by tokens 168 and 49. All results
		/// are collected under a type-90 node.
		/// </summary>
		[Throws(new string[] { "org.apache.jackrabbit.spi.commons.query.xpath.ParseException" })]
		public void QuantifiedExpr() //throws ParseException
		{
			SimpleNode node = new SimpleNode(this, 90);
			bool nodeOpen = true;
			jjtree.openNodeScope(node);
			try
			{
				// A nextTokenKind of -1 means no lookahead is cached, so jj_ntk() supplies the
				// kind.
				int kind = nextTokenKind != -1 ? nextTokenKind : jj_ntk();
				if (kind == 140)
				{
					jj_consume_token(140);
					SimpleNode someNode = new SimpleNode(this, 91);
					bool someOpen = true;
					jjtree.openNodeScope(someNode);
					try
					{
						// The leaf is closed before processToken runs, so it has no children, and
						// processToken receives the token just consumed. The flag is cleared so
						// the finally block does not close it a second time.
						jjtree.closeNodeScope(someNode, true);
						someOpen = false;
						someNode.processToken(token);
					}
					finally
					{
						if (someOpen)
						{
							jjtree.closeNodeScope(someNode, true);
						}
					}
				}
				else if (kind == 141)
				{
					jj_consume_token(141);
					SimpleNode everyNode = new SimpleNode(this, 92);
					bool everyOpen = true;
					jjtree.openNodeScope(everyNode);
					try
					{
						jjtree.closeNodeScope(everyNode, true);
						everyOpen = false;
						everyNode.processToken(token);
					}
					finally
					{
						if (everyOpen)
						{
							jjtree.closeNodeScope(everyNode, true);
						}
					}
				}
				else
				{
					// Neither kind matched: slot 53 records jj_gen, and jj_consume_token(-1) is
					// called before the ParseException is thrown.
					jj_la1[53] = jj_gen;
					jj_consume_token(-1);
					throw new ParseException();
				}

				jj_consume_token(50);
				SimpleNode varNode = new SimpleNode(this, 54);
				bool varOpen = true;
				jjtree.openNodeScope(varNode);
				try
				{
					jjtree.closeNodeScope(varNode, true);
					varOpen = false;
					varNode.processToken(token);
				}
				finally
				{
					if (varOpen)
					{
						jjtree.closeNodeScope(varNode, true);
					}
				}

				// The type declaration is optional and is parsed only when the next kind is 72.
				if ((nextTokenKind != -1 ? nextTokenKind : jj_ntk()) == 72)
				{
					TypeDeclaration();
				}
				else
				{
					jj_la1[54] = jj_gen;
				}

				jj_consume_token(45);
				SimpleNode inNode = new SimpleNode(this, 74);
				bool inOpen = true;
				jjtree.openNodeScope(inNode);
				try
				{
					jjtree.closeNodeScope(inNode, true);
					inOpen = false;
					inNode.processToken(token);
				}
				finally
				{
					if (inOpen)
					{
						jjtree.closeNodeScope(inNode, true);
					}
				}
				ExprSingle();

				// Each pass parses one more binding. For example, with three bindings the body
				// runs twice, and the loop exits when the next kind is not 168.
				while (true)
				{
					if ((nextTokenKind != -1 ? nextTokenKind : jj_ntk()) != 168)
					{
						jj_la1[55] = jj_gen;
						break;
					}
					jj_consume_token(168);
					jj_consume_token(49);
					jj_consume_token(50);
					SimpleNode nextVarNode = new SimpleNode(this, 54);
					bool nextVarOpen = true;
					jjtree.openNodeScope(nextVarNode);
					try
					{
						jjtree.closeNodeScope(nextVarNode, true);
						nextVarOpen = false;
						nextVarNode.processToken(token);
					}
					finally
					{
						if (nextVarOpen)
						{
							jjtree.closeNodeScope(nextVarNode, true);
						}
					}

					if ((nextTokenKind != -1 ? nextTokenKind : jj_ntk()) == 72)
					{
						TypeDeclaration();
					}
					else
					{
						jj_la1[56] = jj_gen;
					}

					jj_consume_token(45);
					SimpleNode nextInNode = new SimpleNode(this, 74);
					bool nextInOpen = true;
					jjtree.openNodeScope(nextInNode);
					try
					{
						jjtree.closeNodeScope(nextInNode, true);
						nextInOpen = false;
						nextInNode.processToken(token);
					}
					finally
					{
						if (nextInOpen)
						{
							jjtree.closeNodeScope(nextInNode, true);
						}
					}
					ExprSingle();
				}

				jj_consume_token(55);
				SimpleNode satisfiesNode = new SimpleNode(this, 93);
				bool satisfiesOpen = true;
				jjtree.openNodeScope(satisfiesNode);
				try
				{
					jjtree.closeNodeScope(satisfiesNode, true);
					satisfiesOpen = false;
					satisfiesNode.processToken(token);
				}
				finally
				{
					if (satisfiesOpen)
					{
						jjtree.closeNodeScope(satisfiesNode, true);
					}
				}
				ExprSingle();
			}
			catch (Exception)
			{
				// Because nodeOpen is still true here, clearNodeScope drops the partly built node,
				// and clearing the flag stops the finally block from closing it.
				if (nodeOpen)
				{
					jjtree.clearNodeScope(node);
					nodeOpen = false;
				}
				else
				{
					jjtree.popNode();
				}
				throw;
			}
			finally
			{
				// On success the type-90 node is closed with condition true.
				if (nodeOpen)
				{
					jjtree.closeNodeScope(node, true);
				}
			}
		}

		/// <summary>
		/// Reads token 167, an Expr and token 138, then one or more CaseClause calls. Then comes
		/// token 59 with a type-95 leaf, an optional variable (tokens 49 and 50), token 56 and an
		/// ExprSingle.
		/// </summary>
		[Throws(new string[] { "org.apache.jackrabbit.spi.commons.query.xpath.ParseException" })]
		public void TypeswitchExpr() //throws ParseException
		{
			SimpleNode node = new SimpleNode(this, 94);
			bool nodeOpen = true;
			jjtree.openNodeScope(node);
			try
			{
				jj_consume_token(167);
				Expr();
				jj_consume_token(138);
				// CaseClause always runs at least once and repeats while the next kind is 74.
				while (true)
				{
					CaseClause();
					if ((nextTokenKind != -1 ? nextTokenKind : jj_ntk()) != 74)
					{
						break;
					}
				}
				jj_la1[57] = jj_gen;

				jj_consume_token(59);
				SimpleNode defaultNode = new SimpleNode(this, 95);
				bool defaultOpen = true;
				jjtree.openNodeScope(defaultNode);
				try
				{
					jjtree.closeNodeScope(defaultNode, true);
					defaultOpen = false;
					defaultNode.processToken(token);
				}
				finally
				{
					if (defaultOpen)
					{
						jjtree.closeNodeScope(defaultNode, true);
					}
				}

				// The variable after the default leaf is optional and is taken only when the next
				// kind is 49.
				if ((nextTokenKind != -1 ? nextTokenKind : jj_ntk()) == 49)
				{
					jj_consume_token(49);
					jj_consume_token(50);
					SimpleNode varNode = new SimpleNode(this, 54);
					bool varOpen = true;
					jjtree.openNodeScope(varNode);
					try
					{
						jjtree.closeNodeScope(varNode, true);
						varOpen = false;
						varNode.processToken(token);
					}
					finally
					{
						if (varOpen)
						{
							jjtree.closeNodeScope(varNode, true);
						}
					}
				}
				else
				{
					jj_la1[58] = jj_gen;
				}

				jj_consume_token(56);
				ExprSingle();
			}
			catch (Exception)
			{
				if (nodeOpen)
				{
					jjtree.clearNodeScope(node);
					nodeOpen = false;
				}
				else
				{
					jjtree.popNode();
				}
				throw;
			}
			finally
			{
				if (nodeOpen)
				{
					jjtree.closeNodeScope(node, true);
				}
			}
		}
	}
}
