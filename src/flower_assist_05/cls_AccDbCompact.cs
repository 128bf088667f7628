/*
 * Compacts flower_main.mdb into tmp.mdb through JRO and returns true on success; nMsgSW decides
 * whether that copy replaces the original.
 */
using System;
using JRO;
using System.IO;
using System.Windows.Forms;

namespace flower_assist_05
{
	class cls_AccDbCompact
	{
		public bool Compact_DB( int nMsgSW )
		{
			// Paths follow the current working directory, which need not be the executable's
			// folder.
			string path = Directory.GetCurrentDirectory();
			string strSrcMDB = path + "\\flower_main.mdb";
			string strDstMDB = path  + "\\tmp.mdb";

			JetEngine jro = new JetEngineClass();
			try
			{
				// CompactDatabase refuses an existing destination, so a leftover tmp.mdb is
				// removed first.
				if ( File.Exists( strDstMDB ) )
				{
					File.Delete( strDstMDB );
				}
				jro.CompactDatabase( "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strSrcMDB ,
										"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strDstMDB );
			}
			catch ( Exception error )
			{
				jro = null;
				MessageBox.Show( "DB最適化_エラー=" + error.Message , "花伝票２" , 
															MessageBoxButtons.OK , 
															MessageBoxIcon.Exclamation );
				return false;
			}
			// Any other value keeps the original and leaves the compacted copy in tmp.mdb.
			if ( nMsgSW == 1 )
			{
				File.Delete( strSrcMDB );
				File.Move( strDstMDB , strSrcMDB );

				MessageBox.Show( "【flower_main.mdb】のDB最適化が終了しました。" , "花伝票２" );
			}

			jro = null;
			return true;
		}
	}
}
