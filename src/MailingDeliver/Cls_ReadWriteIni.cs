using System.Collections.Generic;
using System.IO;

namespace MailingDeliver
{
    /// <summary>INIファイルの読み書き</summary>
    public class Cls_ReadWriteIni
    {
        private string _strPath;

        public Cls_ReadWriteIni(string Arg_strPath)
        {
            _strPath = Arg_strPath;
        }

        /// <summary>[section]のkeyの値。無ければ""</summary>
        public string ReadIniStr(string Arg_Section, string Arg_Key)
        {
            List<string> lines = Read_Lines();
            int i = Find_Key(lines, Arg_Section, Arg_Key);
            if (i < 0) return "";
            string line = lines[i];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        /// <summary>[section]のkeyに値を書く。他の行はそのまま</summary>
        public void WriteIni(string Arg_Section, string Arg_Key, string Arg_Value)
        {
            List<string> lines = Read_Lines();
            string strLine = Arg_Key + "=" + Arg_Value;
            int i = Find_Key(lines, Arg_Section, Arg_Key);
            if (i >= 0)
            {
                lines[i] = strLine;
            }
            else
            {
                int nSec = lines.FindIndex(s => s.Trim() == "[" + Arg_Section + "]");
                if (nSec < 0)
                {
                    lines.Add("[" + Arg_Section + "]");
                    lines.Add(strLine);
                }
                else
                {
                    lines.Insert(nSec + 1, strLine);
                }
            }
            File.WriteAllLines(_strPath, lines.ToArray());
        }

        private List<string> Read_Lines()
        {
            if (!File.Exists(_strPath)) return new List<string>();
            return new List<string>(File.ReadAllLines(_strPath));
        }

        private int Find_Key(List<string> lines, string Arg_Section, string Arg_Key)
        {
            bool bSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string s = lines[i].Trim();
                if (s.StartsWith("["))
                    bSection = (s == "[" + Arg_Section + "]");
                else if (bSection && s.IndexOf('=') > 0 && s.Substring(0, s.IndexOf('=')).Trim() == Arg_Key)
                    return i;
            }
            return -1;
        }
    }
}
