/*
 * Test data: small exported object texts with CRLF line ends, OEM files and temp folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditorLibrary.Tests
{
    /// <summary>
    /// Small exported object texts, as the export writes them with CRLF line ends, and temp folders.
    /// </summary>
    internal static class TestData
    {
        /// <summary>
        /// The code page 850 encoding, used to write object files as bytes and to read them back in
        /// the tests.
        /// </summary>
        public static readonly Encoding Oem = Encoding.GetEncoding(850);

        /// <summary>
        /// Turns any mix of CRLF and LF into CRLF; collapsing CRLF to LF first keeps the second
        /// replace from producing CR CR LF, so "a\r\nb\nc" becomes "a\nb\nc" and then
        /// "a\r\nb\r\nc".
        /// </summary>
        public static string Crlf(string text)
        {
            return text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        /// <summary>
        /// A unique folder for each call under a shared test folder in the temp path, created at
        /// once so callers can write into it.
        /// </summary>
        public static string NewTempPath()
        {
            var path = Path.Combine(Path.GetTempPath(), "NavObjectEditorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Parses a text holding exactly one object; Single throws if the extraction yields none or
        /// several, and setModify is passed on as the third argument.
        /// </summary>
        public static NavObject Parse(string text, string basePath, bool setModify = false)
        {
            return NavObjectTextExtractor.ExtractObjectText(ExtractMode.String, text, setModify, true, basePath, false).Single();
        }

        /// <summary>
        /// Writes the encoded bytes directly, so characters such as "ß" are stored in the OEM
        /// encoding; returns the full path.
        /// </summary>
        public static string WriteOemFile(string folder, string name, string text)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllBytes(path, Oem.GetBytes(text));
            return path;
        }

        /// <summary>
        /// The table sample has a property trigger, a field trigger with documentation tags, a
        /// table relation with a WHERE clause, a non-ASCII field name, keys, field groups, global
        /// and local variables, a procedure and a documentation comment; Modified=Yes makes it the
        /// only modified sample.
        /// </summary>
        public static readonly string Table = Crlf(@"OBJECT Table 50000 Test Customer
{
  OBJECT-PROPERTIES
  {
    Date=01.02.15;
    Time=12:00:00;
    Modified=Yes;
    Version List=ABC;
  }
  PROPERTIES
  {
    DataPerCompany=No;
    LookupFormID=Form22;
    OnInsert=BEGIN
               ""No."" := 'X';
             END;

  }
  FIELDS
  {
    { 1   ;   ;No.                 ;Code20        ;OnValidate=BEGIN
                                                                //#DOC Nummer geprüft
                                                                IF ""No."" <> xRec.""No."" THEN
                                                                  Name := '';
                                                                //#END
                                                              END;
                                                               }
    { 2   ;   ;Name                ;Text50        ;TableRelation=""Sales Header"".""No."" WHERE (Document Type=CONST(Order)) }
    { 3   ;   ;Groß                ;Decimal       ;TableRelation=Table18 }
  }
  KEYS
  {
    {    ;No.                                     ;Clustered=Yes }
    {    ;Name                                     }
  }
  FIELDGROUPS
  {
    { 1   ;DropDown            ;No.,Name                                 }
  }
  CODE
  {
    VAR
      Cust@1000 : Record 18;
      Amounts@1001 : ARRAY [20] OF Code[10];

    PROCEDURE CalcTotal@1(Amount@1000 : Decimal;VAR Qty@1001 : Integer) : Decimal;
    VAR
      Total@1002 : Decimal;
    BEGIN
      Total := Amount * Qty;
      EXIT(Total);
    END;

    BEGIN
    {
      Änderung 1
    }
    END.
  }
}
");

        /// <summary>
        /// The codeunit has no Modified line, so searches treat it as unmodified; its OnRun holds a
        /// multi-line TextConst and the "Cust" text the searches find.
        /// </summary>
        public static readonly string Codeunit = Crlf(@"OBJECT Codeunit 50002 Test Codeunit
{
  OBJECT-PROPERTIES
  {
    Date=24.12.15;
    Time=23:59:00;
    Version List=CU;
  }
  PROPERTIES
  {
    OnRun=VAR
            Cust@1000 : TEMPORARY Record 18;
            Text001@1001 : TextConst 'DEU=Kunde;
                                      ENU=Customer';
          BEGIN
            Cust.FINDFIRST;
          END;

  }
  CODE
  {

    BEGIN
    END.
  }
}
");

        /// <summary>
        /// The form holds "EXIT(TRUE)" in OnQueryCloseForm and "Post;" in a menu item's OnPush, the
        /// texts the search and replace tests look for, with control triggers nested inside the
        /// controls.
        /// </summary>
        public static readonly string Form = Crlf(@"OBJECT Form 50010 Test Form
{
  OBJECT-PROPERTIES
  {
    Date=03.04.15;
    Time=10:00:00;
    Modified=No;
    Version List=XYZ;
  }
  PROPERTIES
  {
    Width=8000;
    SourceTable=Table18;
    OnQueryCloseForm=BEGIN
                       EXIT(TRUE);
                     END;

  }
  CONTROLS
  {
    { 1   ;TextBox      ;3300 ;220  ;1700 ;440  ;SourceExpr=""No."";
                                                 OnValidate=BEGIN
                                                              CheckNo;
                                                            END;
                                                             }
    { 2   ;MenuButton   ;2200 ;4400 ;1925 ;550  ;CaptionML=ENU=F&unctions;
                                                 Menu=MENUITEMS
                                                 {
                                                   { ID=3;
                                                     CaptionML=ENU=Post;
                                                     RunObject=Report 50005;
                                                     OnPush=BEGIN
                                                              Post;
                                                            END;
                                                             }
                                                 }
                                                  }
  }
  CODE
  {

    BEGIN
    END.
  }
}
");

        /// <summary>
        /// The page nests an action list inside its properties, matching the action-list sub-block
        /// of the properties block, and has container and field controls with a trigger.
        /// </summary>
        public static readonly string Page = Crlf(@"OBJECT Page 50020 Test Page
{
  OBJECT-PROPERTIES
  {
    Date=05.06.15;
    Time=08:30:00;
    Version List=PG;
  }
  PROPERTIES
  {
    SourceTable=Table18;
    PageType=Card;
    ActionList=ACTIONS
    {
      { 1       ;0   ;ActionContainer;
                      ActionContainerType=ActionItems }
      { 2       ;1   ;Action    ;
                      CaptionML=ENU=Post;
                      RunObject=Codeunit 80;
                      OnAction=BEGIN
                                 MESSAGE('x');
                               END;
                                }
    }
  }
  CONTROLS
  {
    { 1   ;0   ;Container ;
                ContainerType=ContentArea }

    { 2   ;1   ;Field     ;
                SourceExpr=""No."";
                OnValidate=BEGIN
                             CheckNo;
                           END;
                            }

  }
  CODE
  {

    BEGIN
    END.
  }
}
");
    }
}
