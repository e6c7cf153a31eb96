/*
 * Reads and writes string values in an INI file through the Windows profile API. The constructor
 * fixes the file path once, and both accessors use it.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace SYRIREL
{
    class IniCtrl
    {
        /// <summary>
        /// Read buffer size in characters, so longer values come back cut short.
        /// </summary>
        const int BUFF_LEN = 256;
        string m_strIniFilNam;

        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileString(string strSection, string strEntry, string strDefault, StringBuilder sbfBuff, uint uitSize, string strFilNam);

        [DllImport("KERNEL32.DLL")]
        public static extern uint WritePrivateProfileString(string strSection, string strEntry, string strVal, string strFilNam);

        public IniCtrl(string strFilNam = "")
        {
            if (strFilNam == "")
            {
                // With no path given, the executable's own path is used with its extension
                // swapped, so Tool.exe maps to Tool.ini in the same folder.
                m_strIniFilNam = Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, ".ini");
            }
            else 
            {
                m_strIniFilNam = strFilNam;
            }
        }

        public string GetIniString(string strSection, string strEntry, string strDefault = "")
        {
            StringBuilder sbfBuff = new StringBuilder(BUFF_LEN);
            // The count returned is not used; the result is read from the buffer, which holds
            // strDefault when the entry or file is missing.
            GetPrivateProfileString(strSection, strEntry, strDefault, sbfBuff, Convert.ToUInt32(sbfBuff.Capacity), m_strIniFilNam);
            return sbfBuff.ToString();
        }

        public void SetIniString(string strSection, string strEntry, string strVal)
        {
            WritePrivateProfileString(strSection, strEntry, strVal, m_strIniFilNam);
        }
    }

}
