/*
 * Collects the text marked between a begin tag and an end tag in the code lines of every field
 * trigger and every function of the given objects. Each object's findings are gathered separately,
 * field triggers before functions. They are added to the result, under a heading with the object's
 * type text and ID, only when something was found.
 */
using System.Collections.Generic;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    //helper class for the documentation generator
    public static class DocumentationHelper
    {
        //goes through the field triggers and functions of all objects and checks for documentation in the code lines
        public static string GetAllDocumentationFromObjects(IEnumerable<NavObject> navObjects, string beginTag,string endTag)
        {
            string documentation = string.Empty;

            foreach (var navObject in navObjects)
            {
                string objectDocumentation = string.Empty;

                foreach (var field in navObject.Fields)
                {
                    foreach (var function in field.Trigger)
                    {
                        // The heading for a trigger joins field number, field name and trigger
                        // name; field 10 Name with trigger OnValidate gives "---10 - Name -
                        // OnValidate---".
                        checkFunctionDocumentationFromCode(ref objectDocumentation,
                                                           field.FieldNo + " - " + field.FieldName + " - " + function.Name,
                                                           function, beginTag, endTag);
                    }                    
                }

                foreach(var function in navObject.Functions)
                {
                    checkFunctionDocumentationFromCode(ref objectDocumentation, function.Name, function, beginTag, endTag);
                }

                if (objectDocumentation != string.Empty)
                {
                    // Objects with no marked text add nothing, so an empty object list returns no
                    // text.
                    documentation = documentation + "---" + EnumOverides.GetStringValue(navObject.Type) + " " + navObject.ID + "---\r\n" + objectDocumentation;
                }
            }
            
            return documentation;
        }

        //go throw codelines and search for an documentation between begin and end tag
        //some initial information are written to the file string
        private static void checkFunctionDocumentationFromCode(ref string documentation, string parentInfo, NavObjectFunction function, string beginTag, string endTag)
        {
            bool inside = false;
            foreach (var codeLine in function.CodeLines)
            {
                // A begin-tag line opens a block and writes the heading, and the inside check
                // below then writes the line itself. An end-tag line closes the block before that
                // check, so it is written only once, followed by a blank line. An end-tag line is
                // written even outside a block, and both tag tests are case-sensitive.
                if(codeLine.CodeLine.Contains(beginTag))
                {                                        
                    inside = true;
                    if(parentInfo != string.Empty)
                    {
                        documentation = documentation + "---" + parentInfo + "---\r\n";
                    }
                }

                if(codeLine.CodeLine.Contains(endTag))
                {
                    inside = false;
                    documentation = documentation + codeLine.CodeLine + "\r\n\r\n";
                }
                if(inside)
                {
                    documentation = documentation + codeLine.CodeLine + "\r\n";
                }
              
            }
        }


    }
}
