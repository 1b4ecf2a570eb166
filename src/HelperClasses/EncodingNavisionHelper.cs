/*
 * Converts between Unicode strings and OEM code-page bytes through two 256-entry byte tables. Text
 * is first encoded with the system default ANSI code page, then each byte is remapped through the
 * ANSI-to-OEM table; the reverse path remaps OEM bytes to ANSI before decoding. Both conversions
 * read the static tables that createTables fills by asking Windows for the mapping in each
 * direction.
 */
using System.Text;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    public static class EncodingNavisionHelper
    {
        private static byte[] _oem2AnsiTable;
        private static byte[] _ansi2OemTable;

        static EncodingNavisionHelper()
        {
            createTables();
        }

        #region Create Tables

		private static void createTables()
		{
			_oem2AnsiTable = new byte[256];
			_ansi2OemTable = new byte[256];

			for(int i = 0; i < 256; i++)
			{
				_oem2AnsiTable[i]=(byte)i;
				_ansi2OemTable[i]=(byte)i;
			}

			User32.OemToCharBuff(_oem2AnsiTable,_oem2AnsiTable,_oem2AnsiTable.Length);
			User32.CharToOemBuff(_ansi2OemTable,_ansi2OemTable,_ansi2OemTable.Length);

			// The loop walks both tables from 255 downward, skips codes that map back to
			// themselves through the other table, and pairs each remaining entry of _oem2AnsiTable
			// with the next remaining entry of _ansi2OemTable so the two become each other's
			// inverse; it stops once countansii reaches 0.
			int countansii = 255;
			int countoem =255;
			bool found = false;
			while (!found)
			{
				while(_ansi2OemTable[_oem2AnsiTable[countansii]]==countansii && countansii>0)
				{
					countansii--;
				}
				while(_oem2AnsiTable[_ansi2OemTable[countoem]]==countoem && countoem>0)
				{
					countoem--;

				}

				if (countansii==0)
				{
					found =true;
				}
				else
				{
					_oem2AnsiTable[countansii]=(byte)countoem;
					_ansi2OemTable[countoem]=(byte)countansii;


					countansii--;
					countoem--;
				}
			}
		}
		#endregion

		#region ExtractionMethods
		public static byte[] UnicodeToOem(string str)
		{
			return GetByteFromString(str);
		}
		public static string OemToUnicode(byte[] oem)
		{
			return GetStringFromByte(oem);
		}

		#endregion
    
		#region Methods
		public static byte[] GetByteFromString(string value)
		{
			byte[] retVal = System.Text.Encoding.Default.GetBytes(value);

			for(int i=0; i<retVal.Length;i++)
			{
				retVal[i]=_ansi2OemTable[retVal[i]];
			}
        
			return retVal;
		}

		/// <summary>
		/// The loop rewrites the passed array in place, so after the call the caller's buffer holds
		/// ANSI bytes rather than the original OEM bytes.
		/// </summary>
		public static string GetStringFromByte(byte[] oem)
		{
			for(int i=0; i<oem.Length;i++)
			{
				oem[i]=_oem2AnsiTable[oem[i]];
			}
			return System.Text.Encoding.Default.GetString(oem);
		}
		
		#endregion
        
    }
}
