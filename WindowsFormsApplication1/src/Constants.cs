/*
 * Keeps the application's fixed file locations and SQL text in one place. Every path is built from
 * Application.StartupPath, so settings, temporary XML, stylesheets, the schema and the IN, OUT and
 * BACKUP folders all sit beside the executable. Each nested struct's static fields are set when
 * that struct is first used, and read App.PATH at that moment.
 */
using System.IO;
using System.Windows.Forms;

namespace WindowsFormsApplication1 {
	public static class Constants {
		public struct App {
			public const string VERSION = "0.07";
			public static readonly string PATH = Application.StartupPath;
			/// <summary>
			/// Unlike the readonly paths, this field and the SQL strings are plain static fields,
			/// so any code can reassign them at run time.
			/// </summary>
			public static string MED_DB_FILE = "MONITORED.MDB";
		}
		public struct Settings {
			public static readonly string PATH  = Path.Combine (Constants.App.PATH, "settings.xml");
			public static readonly string TMP0 = Path.Combine(Constants.App.PATH, "temp0.xml");
			public static readonly string TMP1 = Path.Combine (Constants.App.PATH, "temp1.xml");
			public static readonly string TMP2 = Path.Combine (Constants.App.PATH, "temp2.xml");
			public static readonly string TMP3 = Path.Combine (Constants.App.PATH, "temp3.xml");
			public static readonly string XSLT = Path.Combine(Constants.App.PATH,"1006826E_AutoPreliminary.xslt");
			/// <summary>
			/// The three-part Combine gives a path inside an xsd subfolder of the startup folder.
			/// </summary>
			public static readonly string XSD  = Path.Combine(Constants.App.PATH,"xsd","AutoPreliminary.xsd");
		}
		public struct ED {
			public static readonly string IN  = Path.Combine(Constants.App.PATH,"IN");
			public static readonly string OUT = Path.Combine(Constants.App.PATH,"OUT");
			public static readonly string BACKUP = Path.Combine(Constants.App.PATH,"BACKUP");
		}
		public struct TMP {
			public static readonly string CMN     = Path.Combine(Constants.App.PATH,"cmn.12001.xml");
			public static readonly string XSLT_MAIN     = Path.Combine(Constants.App.PATH,"x_autopreliminary.xslt");
			public static readonly string XSLT_SUBPART      = Path.Combine(Constants.App.PATH,"x_autopreliminary_subpart.xslt");
			public static readonly string XSLT_MAINPART     = Path.Combine(Constants.App.PATH,"x_autopreliminary_mainpart.xslt");
			public static readonly string XSLT_CLEAN      = Path.Combine(Constants.App.PATH,"x_cleaner.xslt");
		}
		public struct SQL {
			/// <summary>
			/// {0} is a placeholder for the database file path, filled with string.Format before a
			/// connection is opened.
			/// </summary>
			public static string CONNSTRING =	"Provider=Microsoft.JET.OLEDB.4.0; data source={0};";
			
			public static string LOG_PI_LAST_ONE_DT =  @"SELECT TOP 1 * FROM ED_ProcMessages WHERE MsgId = 'CMN.12142'  ORDER BY id DESC;";
			public static string LOG_PI_LAST_ONE_TT =  @"SELECT TOP 1 * FROM ED_ProcMessages WHERE MsgId = 'CMN.12068'  ORDER BY id DESC;";
			
			/// <summary>
			/// Returns the newest seven rows of one message type, by descending id; the five
			/// columns match the DataPropertyName values of the grid in frmChooseMEDPI.
			/// </summary>
			public static string LOG_PI_LAST_SEVEN_DT =  @"SELECT TOP 7 ProcessedAt, BackupFile, PIDocumentID, SpecVersion, FmtVersion FROM ED_ProcMessages WHERE MsgId = 'CMN.12142'  ORDER BY id DESC;";
			public static string LOG_PI_LAST_SEVEN_TT =  @"SELECT TOP 7 ProcessedAt, BackupFile, PIDocumentID, SpecVersion, FmtVersion FROM ED_ProcMessages WHERE MsgId = 'CMN.12068'  ORDER BY id DESC;";
			
		}
	}
}
