/*
 * Adds the two system fact boxes, record links and notes, to every page in TransformPages.xml
 * whose form type is in a fixed set, unless IgnorePages.xml lists that page's ID.
 * SetSystemFactBoxes walks the Page elements under the root and, for each qualifying page, finds
 * or creates Page/Controls/FactBoxArea before appending any missing Part. The exist checks look
 * for the same Properties values that the create methods write, so a second run adds nothing.
 * Missing files or nodes are reported as message strings, and the file is rewritten only after all
 * pages are handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    //helper class wchich is used to check the TransformPages.xml
    //and the IgnorePages.xml file
    public static class XmlFileCheck
    {
        //updates the TransformPages.xml file
        public static string SetSystemFactBoxes(string path)
        {
            string fullPath = path + "\\TransformPages.xml";
            string ignoreXmlPath = path + "\\IgnorePages.xml";

            if (!File.Exists(fullPath)) return "No TransformPages.xml founded!";
            if (!File.Exists(ignoreXmlPath)) return "No IgnorePages.xml founded!";

            // The resolver is set to null so that loading does not fetch DTDs or other external
            // resources named in the file. The second, untouched copy is kept only to compare with
            // the final text and choose the return message.
            var doc = new XmlDocument { XmlResolver = null };
            var before = new XmlDocument { XmlResolver = null };
            doc.Load(fullPath);
            before.Load(fullPath);

            if (!doc.HasChildNodes) return "No XMLTransformPages Nodes founded !";

            // Only the document's direct children are searched, so TransformPages must be the root
            // element; a deeper element with that name is not found.
            var node = findNodeByName(doc, "TransformPages");

            if (node == null) return "No TransformPages Node founded !";

            if (!node.HasChildNodes) return "No Page Information founded!";

            foreach (XmlNode pageNode in node.ChildNodes)
            {
                if (pageNode.Name != "Page" || pageNode.Attributes == null) continue;

                // A Page is handled only if it has an ID attribute, a Transformation child and a
                // FormType attribute on that child. A Page missing any of these is left unchanged.
                var attrID = findAttributeByName(pageNode, "ID");
                if (attrID == null) continue;

                var transformationNode = findNodeByName(pageNode, "Transformation");
                if (transformationNode == null) continue;

                var attrFormType = findAttributeByName(transformationNode, "FormType");
                if (attrFormType == null) continue;


                // The form-type comparison is exact and case-sensitive, so only these seven
                // spellings qualify; "card" or "Card " is skipped.
                if (attrFormType.InnerText != "Chart of Accounts"
                    && attrFormType.InnerText != "Card"
                    && attrFormType.InnerText != "Document"
                    && attrFormType.InnerText != "Journal"
                    && attrFormType.InnerText != "List"
                    && attrFormType.InnerText != "Property Sheet"
                    && attrFormType.InnerText != "Worksheet")
                {
                    continue;
                }

                
                // IgnorePages.xml is read from disk again for each page that reaches this point.
                if (existInIgnoreXml(ignoreXmlPath, attrID.Value)) continue;

                // Controls is resolved first because FactBoxArea is looked up and created beneath
                // it. Both are reused when they already exist, so existing fact boxes are found
                // rather than duplicated.
                var controlNode = createControlNodeIfNotExist(doc,pageNode);
                var factBoxNode = createFactBoxAreaIfNotExist(doc, controlNode);


                // Each Part is added only when no Part with the matching PartType and SystemPartID
                // exists, so repeated runs add no copies.
                if (!existPartRecordLink(factBoxNode))
                {
                    createRecordLinkFactBox(doc,factBoxNode);
                }

                if (!existPartNotes(factBoxNode))
                {
                    createNotesFactBox(doc, factBoxNode);
                }                   
                
            }
            
            //remove xmlns
            var reg = new Regex("xmlns=\"\"");
            // Elements created with an empty namespace are written with xmlns="" when an ancestor
            // declares a default namespace. Removing that text and reparsing places them in the
            // inherited namespace. The replacement covers the whole document, including any such
            // declarations already present in the loaded file.
            doc.LoadXml(reg.Replace(doc.InnerXml, string.Empty));

            doc.Save(fullPath);
           
            // The whole serialised text is compared with the snapshot, so any difference counts as
            // an update, including xmlns="" text removed from the original, not only added Parts.
            return before.InnerXml != doc.InnerXml
                       ? "TIF Information has been updated."
                       : "TIF Information must not be updated. All informations are up to date.";
        }
 
        
        //check if document contains factbox for recordlinks
        static bool existPartRecordLink(XmlNode node)
        {
            
            // Only Part children of the fact box area and their Properties children are examined.
            // A match needs PartType "System" and SystemPartID "RecordLinks" inside the same
            // Properties element, in any order, with exact case-sensitive text. For example,
            // Properties holding PartType "Page" and SystemPartID "RecordLinks" does not count.
            if (node.HasChildNodes)
            {
                foreach (XmlNode partNode in node.ChildNodes)
                {
                    if (partNode.Name != "Part" || !partNode.HasChildNodes) continue;
 
                    foreach (XmlNode childNode in partNode.ChildNodes)
                    {
                        if (childNode.Name != "Properties" || !childNode.HasChildNodes) continue;
                  
                        bool correctSystemPartID = false;
                        bool correctPartType = false;

                        foreach (XmlNode propNode in childNode.ChildNodes)
                        {
                            if (propNode.Name == "SystemPartID" && propNode.InnerText == "RecordLinks")
                            {
                                correctSystemPartID = true;
                            }

                            if (propNode.Name == "PartType" && propNode.InnerText == "System")
                            {
                                correctPartType = true;
                            }
                        }

                        // Both flags are reset for each Properties element, so values spread
                        // across two different Parts never combine into a match.
                        if (correctPartType)
                        {
                            if (correctSystemPartID)
                            {
                                return true;
                            }                            
                        }
                    }
                }
            }
            return false;
        }


        //check if document contains factbox for notes
        static bool existPartNotes(XmlNode node)
        {

            // Works the same way as existPartRecordLink, except that the SystemPartID text must be
            // "Notes".
            if (node.HasChildNodes)
            {
                foreach (XmlNode partNode in node.ChildNodes)
                {
                    if (partNode.Name != "Part" || !partNode.HasChildNodes) continue;

                    foreach (XmlNode childNode in partNode.ChildNodes)
                    {
                        if (childNode.Name != "Properties" || !childNode.HasChildNodes) continue;

                        bool correctSystemPartID = false;
                        bool correctPartType = false;

                        foreach (XmlNode propNode in childNode.ChildNodes)
                        {
                            if (propNode.Name == "SystemPartID" && propNode.InnerText == "Notes")
                            {
                                correctSystemPartID = true;
                            }

                            if (propNode.Name == "PartType" && propNode.InnerText == "System")
                            {
                                correctPartType = true;
                            }
                        }

                        if (correctPartType)
                        {
                            if (correctSystemPartID)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        //creates the xml elements for an recordlink factbox in the xml document
        static void createRecordLinkFactBox(XmlDocument doc, XmlNode node)
        {
            // Appends a new Part after the area's existing children. The three property names and
            // values written here are exactly what existPartRecordLink looks for, so the next run
            // detects this Part.
            var partNode = doc.CreateNode(XmlNodeType.Element, "Part", string.Empty);
            var partXmlNode = node.AppendChild(partNode);           

            var propsNode = doc.CreateNode(XmlNodeType.Element,"Properties",string.Empty);
            var propsXmlNode = partXmlNode.AppendChild(propsNode);

            var visibleNode = doc.CreateElement(string.Empty, "Visible", string.Empty);
            visibleNode.InnerText = "Yes";
            propsXmlNode.AppendChild(visibleNode);

            var parttypeNode = doc.CreateElement(string.Empty, "PartType", string.Empty);
            parttypeNode.InnerText = "System";
            propsXmlNode.AppendChild(parttypeNode);

            var syspartidNode = doc.CreateElement(string.Empty, "SystemPartID", string.Empty);
            syspartidNode.InnerText = "RecordLinks";
            propsXmlNode.AppendChild(syspartidNode);
        }

        
        //creates the xml elements for an notes factbox in the xml document
        static void createNotesFactBox(XmlDocument doc, XmlNode node)
        {
            // Built like the record-link Part, with SystemPartID "Notes" to match existPartNotes.
            // CreateElement and CreateNode with an empty namespace both produce an element with no
            // namespace.
            var partNode = doc.CreateElement(string.Empty, "Part", string.Empty);
            var partXmlNode = node.AppendChild(partNode);

            var propsNode = doc.CreateElement(string.Empty, "Properties", string.Empty);
            var propsXmlNode = partXmlNode.AppendChild(propsNode);

            var visibleNode = doc.CreateElement(string.Empty, "Visible", string.Empty);
            visibleNode.InnerText = "Yes";
            propsXmlNode.AppendChild(visibleNode);

            var parttypeNode = doc.CreateElement(string.Empty, "PartType", string.Empty);
            parttypeNode.InnerText = "System";
            propsXmlNode.AppendChild(parttypeNode);

            var syspartidNode = doc.CreateElement(string.Empty, "SystemPartID", string.Empty);
            syspartidNode.InnerText = "Notes";
            propsXmlNode.AppendChild(syspartidNode);
           
        }


        //returns the attribute of the node with the desired attribute value
        static XmlAttribute findAttributeByName(XmlNode node, string value)
        {
            // Returns the first attribute whose qualified name equals value exactly. Returns null
            // when the node has no attribute collection, as text and comment nodes do, or has no
            // such attribute.
            return node.Attributes == null
                       ? null
                       : node.Attributes.Cast<XmlAttribute>()
                                        .FirstOrDefault(a => a.Name == value);
        }

        //returns the node of the node with the desired node name        
        static XmlNode findNodeByName(XmlNode node, string value)
        {
            // Only direct children are searched, by exact qualified name; returns the first match,
            // or null if there is none.
            return node.ChildNodes.Cast<XmlNode>()
                                  .FirstOrDefault(n => n.Name == value);
        }

        //returns or if not existing creates a FactBoxArea in the xml tree
        static XmlNode createFactBoxAreaIfNotExist(XmlDocument doc,XmlNode node)
        {                        
            XmlNode areaNode;
            // A node without children cannot contain a match, so that branch and the not-found
            // branch both append a new empty FactBoxArea at the end. Otherwise the first existing
            // FactBoxArea is reused.
            if (!node.HasChildNodes)
            {
                var newAreaNode = doc.CreateNode(XmlNodeType.Element, "FactBoxArea", string.Empty);
                areaNode = node.AppendChild(newAreaNode);
            }
            else
            {
                var existingAreaNode = findNodeByName(node, "FactBoxArea");
                if(existingAreaNode == null)
                {
                    var newAreaNode = doc.CreateNode(XmlNodeType.Element, "FactBoxArea", string.Empty);
                    areaNode = node.AppendChild(newAreaNode);
                }
                else
                {
                    areaNode = existingAreaNode;
                }                                
            }
            return areaNode;
        }

        //returns or if not exisitng creates a control element in the xml tree
        static XmlNode createControlNodeIfNotExist(XmlDocument doc,XmlNode node)
        {            
            XmlNode controlNode;
            // Uses the same find-or-append pattern for Controls directly under the Page.
            if (!node.HasChildNodes)
            {
                var newControlNode = doc.CreateNode(XmlNodeType.Element, "Controls", string.Empty);
                controlNode = node.AppendChild(newControlNode);
            }
            else
            {
                var existingControlNode = findNodeByName(node, "Controls");
                if(existingControlNode == null)
                {
                    var newControlNode = doc.CreateNode(XmlNodeType.Element, "Controls", string.Empty);
                    controlNode = node.AppendChild(newControlNode);
                }
                else
                {
                    controlNode = existingControlNode;
                }                                
            }
            return controlNode;
        }

        //check if a page is in the IgnoreXml
        static bool existInIgnoreXml(string path, string pageID)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(path);

            XmlNode ignorePagesNode = null;
            if (doc.HasChildNodes)
            {
                // Only document-level children are checked, so IgnorePages must be the root
                // element. A well-formed document has one root, so at most one node matches.
                foreach (var childNode in doc.ChildNodes.Cast<XmlNode>()
                                             .Where(node => node.Name == "IgnorePages"))
                {
                    ignorePagesNode = childNode;
                }
            }

            if (ignorePagesNode == null) return false;
            if (!ignorePagesNode.HasChildNodes) return false;

            foreach (XmlNode childNode in ignorePagesNode.ChildNodes)
            {
                if (childNode.Name != "Page") continue;

                // A Page entry without attributes or without an ID is skipped, and the entries
                // listed after it are still checked.
                if (childNode.Attributes == null) continue;

                XmlAttribute pageNoAttribute = null;
                foreach (XmlAttribute attribute in childNode.Attributes)
                {
                    if (attribute.Name == "ID") pageNoAttribute = attribute;
                }

                if (pageNoAttribute == null) continue;

                // IDs are compared as exact strings, so "50" and "050" are different pages.
                if (pageNoAttribute.Value == pageID) return true;
            }

            return false;
        }
    }
}
