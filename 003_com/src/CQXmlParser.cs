/*
 * Reads an XML list of "node" elements into CQFileNode objects, each made of the trimmed value of
 * the node's first child plus the relative paths held by its child elements. parseXML returns a
 * flat list, while parseFolderXML groups the same nodes into target-keyed pairs. Both drop
 * absolute dependency paths, turn backslashes into slashes, log each node and dependency, and
 * return an empty list when the file does not exist.
 */
using System;
using java.io;
using java.net;
using java.util;
using javax.xml.parsers;
using org.w3c.dom;


public class CQXmlParser
{
	public CQXmlParser ()
	{
	}
	
	/// <summary>
	/// Any exception while parsing is logged and ends the loop; entries built before it are still
	/// returned.
	/// </summary>
	public static ArrayList parseXML(String xmlFile) {
		ArrayList ret = new ArrayList();
		
		File file = new File (xmlFile);
	    if (file.exists()) {
	   try {
            DocumentBuilderFactory dbFactory = DocumentBuilderFactory.newInstance();
            // Turns off loading of external general and parameter entities before the document is
            // parsed.
            dbFactory.setFeature("http://xml.org/sax/features/external-general-entities", false);
            dbFactory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
            DocumentBuilder dBuilder = dbFactory.newDocumentBuilder();
            Document doc = dBuilder.parse(file);
            NodeList nodeList = doc.getElementsByTagName("node");
            
            for (int i = 0; i < nodeList.getLength(); ++i) {
            	Node n = nodeList.item(i);            	
            	String nodePath = n.getFirstChild().getNodeValue().Trim();
            	
            	CQConnectorUtil.WriteStringToLog("XML PARSE: New node", nodePath);
            	
            	ArrayList deps = new ArrayList();
            	// Only direct element children count as dependencies; text and other child types
            	// are passed over.
            	for (Node dn = n.getFirstChild(); dn != null; dn = dn.getNextSibling()) {
					if (dn.getNodeType() == Node.__Fields.ELEMENT_NODE) {                            	
						String nodeDepPath = dn.getFirstChild().getNodeValue().Trim();
						// Example: "a%20b+c%d" becomes "a b+c%d", then "a b%2bc%25d", which
						// decodes back to "a b+c%d"; escaping % and + keeps them literal through
						// URL decoding, where + would otherwise become a space.
						nodeDepPath = nodeDepPath.Replace("%20", " ");
						nodeDepPath = nodeDepPath.Replace("%", "%25");
						nodeDepPath = nodeDepPath.Replace("+", "%2b");
						nodeDepPath = URLDecoder.decode (nodeDepPath, "UTF-8");
						File nodeDepFile = new File(nodeDepPath);
						if (nodeDepFile.isAbsolute()) {
							CQConnectorUtil.WriteStringToLog("XML PARSE: Dependent not added",  nodeDepPath);
					    }
					    else {
						    CQConnectorUtil.WriteStringToLog("XML PARSE: Dependent added", nodeDepPath);
						    deps.add(nodeDepPath.Replace('\\', '/'));
					    }
					}
				}
	    		ret.add(new CQFileNode(nodePath, deps));
            } 
	   }
        catch (Exception ex) {
        	CQConnectorUtil.WriteStackToLog(ex, xmlFile);
        }
	    }
				
        return ret;	 
	}
	
	/// <summary>
	/// A node with a non-empty target attribute opens a new group, and later nodes without one join
	/// it; for A(target=T1), B, C(target=T2), D the result is [(T1,[A,B]), (T2,[C,D])]. Nodes
	/// before the first target are dropped, and so are groups with no nodes.
	/// </summary>
	public static List parseFolderXML(String xmlFile) {
		ArrayList ret = new ArrayList();
		
		File file = new File (xmlFile);
	    if (file.exists()) {
		    try {
       			 DocumentBuilderFactory dbFactory = DocumentBuilderFactory.newInstance();
       			 dbFactory.setFeature("http://xml.org/sax/features/external-general-entities", false);
       			 dbFactory.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
       			 DocumentBuilder dBuilder = dbFactory.newDocumentBuilder();
        		Document doc = dBuilder.parse(file);
        		NodeList nodeList = doc.getElementsByTagName("node");
            	ArrayList cqNodes = new ArrayList();
            	String currentTarget = "";
            	for (int i = 0; i < nodeList.getLength(); ++i) {
            		Node n = nodeList.item(i);
            		
            		// getAttribute yields an empty string when the attribute is absent, so such
            		// nodes never start a group.
            		String nodeTarget = ((Element)n).getAttribute("target");
            		if ( !String.IsNullOrEmpty(nodeTarget) ) {
            			// Flushes the finished group only when it has a target and at least one
            			// node.
            			if ( !String.IsNullOrEmpty(currentTarget) && cqNodes.size() != 0 ) {
            				AbstractMap.SimpleEntry cachedCqNodes = new AbstractMap.SimpleEntry(currentTarget, cqNodes);
							ret.add(cachedCqNodes);
						}
						currentTarget = nodeTarget;
						cqNodes = new ArrayList();
					}  
            		
            		String nodePath = n.getFirstChild().getNodeValue().Trim();
            		CQConnectorUtil.WriteStringToLog("XML PARSE: New node", nodePath);
            		
            		ArrayList deps = new ArrayList();
            		for (Node dn = n.getFirstChild(); dn != null; dn = dn.getNextSibling()) {
						if (dn.getNodeType() == Node.__Fields.ELEMENT_NODE) {                            	
							String nodeDepPath = dn.getFirstChild().getNodeValue().Trim();
							nodeDepPath = nodeDepPath.Replace("%20", " ");
							nodeDepPath = nodeDepPath.Replace("%", "%25");
							nodeDepPath = nodeDepPath.Replace("+", "%2b");
							nodeDepPath = URLDecoder.decode (nodeDepPath, "UTF-8");
							File nodeDepFile = new File(nodeDepPath);
							if (nodeDepFile.isAbsolute()) {
								CQConnectorUtil.WriteStringToLog("XML PARSE: Dependent not added",  nodeDepPath);
						    }
						    else {
							    CQConnectorUtil.WriteStringToLog("XML PARSE: Dependent added", nodeDepPath);
							    deps.add(nodeDepPath.Replace('\\', '/'));
						    }
						}
					}
               		cqNodes.add(new CQFileNode(nodePath, deps));
            	}
            	// The last group is flushed after the loop, since no later target triggers it.
            	if ( !String.IsNullOrEmpty(currentTarget) && cqNodes.size() != 0 ) {
            		AbstractMap.SimpleEntry cachedCqNodes = new AbstractMap.SimpleEntry(currentTarget, cqNodes);
             		ret.add(cachedCqNodes);
            	}
            	else {
            		return ret;
            	}
	    }
        catch (Exception ex) {
        	// On failure only groups already flushed are returned; the group in progress is lost.
        	CQConnectorUtil.WriteStackToLog(ex, xmlFile);
        	return ret;
        }
		}	
        
		return ret;
	}
}
