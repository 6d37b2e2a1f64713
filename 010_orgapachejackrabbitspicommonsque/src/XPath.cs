using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;

#pragma warning disable 1591

namespace org.apache.jackrabbit.spi.commons.query.xpath
{
	public partial class XPath
	{
		[Throws(new string[] { "org.apache.jackrabbit.spi.commons.query.xpath.ParseException" })]
		public void QuantifiedExpr() //throws ParseException
		{
			SimpleNode node = new SimpleNode(this, 90);
			bool nodeOpen = true;
			akn.openNodeScope(node);
			try
			{
				int kind = ako != -1 ? ako : jj_ntk();
				if (kind == 140)
				{
					jj_consume_token(140);
					SimpleNode someNode = new SimpleNode(this, 91);
					bool someOpen = true;
					akn.openNodeScope(someNode);
					try
					{
						akn.closeNodeScope(someNode, true);
						someOpen = false;
						someNode.processToken(token);
					}
					finally
					{
						if (someOpen)
						{
							akn.closeNodeScope(someNode, true);
						}
					}
				}
				else if (kind == 141)
				{
					jj_consume_token(141);
					SimpleNode everyNode = new SimpleNode(this, 92);
					bool everyOpen = true;
					akn.openNodeScope(everyNode);
					try
					{
						akn.closeNodeScope(everyNode, true);
						everyOpen = false;
						everyNode.processToken(token);
					}
					finally
					{
						if (everyOpen)
						{
							akn.closeNodeScope(everyNode, true);
						}
					}
				}
				else
				{
					jj_la1[53] = jj_gen;
					jj_consume_token(-1);
					throw new ParseException();
				}

				jj_consume_token(50);
				SimpleNode varNode = new SimpleNode(this, 54);
				bool varOpen = true;
				akn.openNodeScope(varNode);
				try
				{
					akn.closeNodeScope(varNode, true);
					varOpen = false;
					varNode.processToken(token);
				}
				finally
				{
					if (varOpen)
					{
						akn.closeNodeScope(varNode, true);
					}
				}

				if ((ako != -1 ? ako : jj_ntk()) == 72)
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
				akn.openNodeScope(inNode);
				try
				{
					akn.closeNodeScope(inNode, true);
					inOpen = false;
					inNode.processToken(token);
				}
				finally
				{
					if (inOpen)
					{
						akn.closeNodeScope(inNode, true);
					}
				}
				ExprSingle();

				while (true)
				{
					if ((ako != -1 ? ako : jj_ntk()) != 168)
					{
						jj_la1[55] = jj_gen;
						break;
					}
					jj_consume_token(168);
					jj_consume_token(49);
					jj_consume_token(50);
					SimpleNode nextVarNode = new SimpleNode(this, 54);
					bool nextVarOpen = true;
					akn.openNodeScope(nextVarNode);
					try
					{
						akn.closeNodeScope(nextVarNode, true);
						nextVarOpen = false;
						nextVarNode.processToken(token);
					}
					finally
					{
						if (nextVarOpen)
						{
							akn.closeNodeScope(nextVarNode, true);
						}
					}

					if ((ako != -1 ? ako : jj_ntk()) == 72)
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
					akn.openNodeScope(nextInNode);
					try
					{
						akn.closeNodeScope(nextInNode, true);
						nextInOpen = false;
						nextInNode.processToken(token);
					}
					finally
					{
						if (nextInOpen)
						{
							akn.closeNodeScope(nextInNode, true);
						}
					}
					ExprSingle();
				}

				jj_consume_token(55);
				SimpleNode satisfiesNode = new SimpleNode(this, 93);
				bool satisfiesOpen = true;
				akn.openNodeScope(satisfiesNode);
				try
				{
					akn.closeNodeScope(satisfiesNode, true);
					satisfiesOpen = false;
					satisfiesNode.processToken(token);
				}
				finally
				{
					if (satisfiesOpen)
					{
						akn.closeNodeScope(satisfiesNode, true);
					}
				}
				ExprSingle();
			}
			catch (Exception)
			{
				if (nodeOpen)
				{
					akn.clearNodeScope(node);
					nodeOpen = false;
				}
				else
				{
					akn.popNode();
				}
				throw;
			}
			finally
			{
				if (nodeOpen)
				{
					akn.closeNodeScope(node, true);
				}
			}
		}

		[Throws(new string[] { "org.apache.jackrabbit.spi.commons.query.xpath.ParseException" })]
		public void TypeswitchExpr() //throws ParseException
		{
			SimpleNode node = new SimpleNode(this, 94);
			bool nodeOpen = true;
			akn.openNodeScope(node);
			try
			{
				jj_consume_token(167);
				Expr();
				jj_consume_token(138);
				while (true)
				{
					CaseClause();
					if ((ako != -1 ? ako : jj_ntk()) != 74)
					{
						break;
					}
				}
				jj_la1[57] = jj_gen;

				jj_consume_token(59);
				SimpleNode defaultNode = new SimpleNode(this, 95);
				bool defaultOpen = true;
				akn.openNodeScope(defaultNode);
				try
				{
					akn.closeNodeScope(defaultNode, true);
					defaultOpen = false;
					defaultNode.processToken(token);
				}
				finally
				{
					if (defaultOpen)
					{
						akn.closeNodeScope(defaultNode, true);
					}
				}

				if ((ako != -1 ? ako : jj_ntk()) == 49)
				{
					jj_consume_token(49);
					jj_consume_token(50);
					SimpleNode varNode = new SimpleNode(this, 54);
					bool varOpen = true;
					akn.openNodeScope(varNode);
					try
					{
						akn.closeNodeScope(varNode, true);
						varOpen = false;
						varNode.processToken(token);
					}
					finally
					{
						if (varOpen)
						{
							akn.closeNodeScope(varNode, true);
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
					akn.clearNodeScope(node);
					nodeOpen = false;
				}
				else
				{
					akn.popNode();
				}
				throw;
			}
			finally
			{
				if (nodeOpen)
				{
					akn.closeNodeScope(node, true);
				}
			}
		}
	}
}
