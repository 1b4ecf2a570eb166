/*
 * The library's start: parses an exported object text file and prints what it found for each
 * object, then the objects' filter by type.
 * Usage: Example.exe <object text file>
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditorLibrary.Example
{
    /// <summary>
    /// Parses the object text file named by its single argument and prints, for each object found,
    /// its header values and every parsed part, then the filter text that groups all objects by
    /// type. ExtractObjectText writes each object's text into a temp folder, and each object's
    /// TempFileName points there. Properties and functions print through two private helpers that
    /// take an indent string, so objects, fields, controls, menu items and actions share one layout
    /// at different depths. Main returns 1 for a wrong argument count or when nothing was parsed,
    /// and 0 otherwise.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exactly one argument is accepted; any other count prints the usage line and returns
            // before anything is parsed or written.
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: Example.exe <object text file>");
                return 1;
            }

            // The per-object temp files are written beneath this folder in the user's temp path;
            // the tests show one subfolder per object type.
            var tempPath = Path.Combine(Path.GetTempPath(), "NavObjectEditorExample");
            var navObjects = NavObjectTextExtractor.ExtractObjectText(ExtractMode.File, args[0], false, true, tempPath, false);
            // Both null and an empty list are checked because the parser can return either: null
            // for refused text and an empty list for a file that does not exist, as the tests
            // show.
            if (navObjects == null || navObjects.Count == 0)
            {
                Console.WriteLine("No object found in " + args[0]);
                return 1;
            }

            foreach (var navObject in navObjects)
            {
                Console.WriteLine("{0} {1} {2}", navObject.Type, navObject.ID, navObject.Name);
                // The date is formatted as two-digit day, month and year separated by dots, the
                // same layout as the Date line of an object header.
                Console.WriteLine("  Version List: {0}, Modified: {1}, Date: {2:dd.MM.yy}", navObject.VersionList, navObject.Modified, navObject.Date);
                Console.WriteLine("  Temp file: " + navObject.TempFileName);
                foreach (var field in navObject.Fields)
                {
                    Console.WriteLine("  Field {0} {1}: {2} {3}", field.FieldNo, field.FieldName, field.DataType, field.Length);
                    printProperties("    ", field.Properties);
                    printFunctions("    ", field.Trigger);
                }
                foreach (var key in navObject.Keys) Console.WriteLine("  Key " + key.Key);
                foreach (var fieldGroup in navObject.FieldGroups) Console.WriteLine("  Field group {0} {1}: {2}", fieldGroup.No, fieldGroup.Type, fieldGroup.Fields);
                printProperties("  ", navObject.Properties);
                printFunctions("  ", navObject.Functions);
                foreach (var variable in navObject.Variables) Console.WriteLine("  Variable {0}: {1} {2}", variable.Name, variable.DataType, variable.ID);
                // Documentation lines keep their leading indentation from the object text, so Trim
                // removes it for display.
                foreach (var documentation in navObject.Documentation) Console.WriteLine("  Documentation: " + documentation.DocumentationLine.Trim());
                foreach (var control in navObject.Controls)
                {
                    Console.WriteLine("  Control {0} {1}", control.ControlID, control.ControlName);
                    printProperties("    ", control.Properties);
                    printFunctions("    ", control.Trigger);
                    // The Where filter skips null entries in MenuItems, so MenuItemID is never
                    // read from a null item.
                    foreach (var menuItem in control.MenuItems.Where(menuItem => menuItem != null))
                    {
                        Console.WriteLine("    Menu item " + menuItem.MenuItemID);
                        printProperties("      ", menuItem.Properties);
                        printFunctions("      ", menuItem.Trigger);
                    }
                }
                foreach (var action in navObject.Actions)
                {
                    Console.WriteLine("  Action {0} {1}", action.ActionID, action.ActionName);
                    printProperties("    ", action.Properties);
                    printFunctions("    ", action.Trigger);
                }
                // ObjectID and ObjectName are printed with no space between them because a
                // reference usually carries only one of them: a relation by number gives "Table
                // 18", and a relation by name gives "Table Sales Header".
                foreach (var reference in navObject.ObjectReferences) Console.WriteLine("  Reference {0} {1}{2}", reference.ObjectType, reference.ObjectID, reference.ObjectName);
                foreach (var error in navObject.NavObjectCheckingLists.TableRelationErrors) Console.WriteLine("  Table relation error: {0}={1}", error.PropertyName, error.PropertyValue);
                foreach (var runObject in navObject.NavObjectCheckingLists.RunObjectID) Console.WriteLine("  Run object {0} {1}", runObject.ObjectType, runObject.ObjectID);
            }

            Console.WriteLine();
            // Write is used rather than WriteLine, so the filter text is printed exactly as
            // returned.
            Console.Write(NavObjectTextExtractor.GetFilterOfNavObjectsSortByType(navObjects));
            return 0;
        }

        private static void printProperties(string indent, IEnumerable<NavObjectProperty> properties)
        {
            // Each property prints as name=value after the caller's indent.
            foreach (var property in properties) Console.WriteLine("{0}Property {1}={2}", indent, property.PropertyName, property.PropertyValue);
        }

        private static void printFunctions(string indent, IEnumerable<NavObjectFunction> functions)
        {
            foreach (var function in functions)
            {
                // Parameters are joined with "; " as "name : type", so CalcTotal with Amount
                // Decimal and Qty Integer prints "Function CalcTotal(Amount : Decimal; Qty :
                // Integer), 2 lines".
                Console.WriteLine("{0}Function {1}({2}), {3} lines", indent, function.Name, string.Join("; ", function.Parameter.Select(parameter => parameter.Name + " : " + parameter.DataType)), function.CodeLines.Count);
                // Local variables and code lines sit two spaces deeper than their function, and
                // each code line is prefixed with "| " so its own leading spaces stay visible.
                foreach (var variable in function.Variables) Console.WriteLine("{0}  Local {1}: {2}", indent, variable.Name, variable.DataType);
                foreach (var codeLine in function.CodeLines) Console.WriteLine("{0}  | {1}", indent, codeLine.CodeLine);
            }
        }
    }
}
