/// <summary>
/// Holds fixed program-wide strings: title and version text, the Jet OLE DB provider prefix that a
/// database path is appended to, database file names, and subfolder names that begin with a
/// backslash so they can be appended directly to a folder path. A second, instantiable class keeps
/// two settings file names as constants and, as instance fields, name strings each paired with the
/// array of key strings that its constructor assigns.
/// </summary>
abstract class cls_constants {

    //**************************************
    //    基本的な情報
    //**************************************

    public const string _MAKER = "ObsaNia";
    public const string _MAKER_URL = "http://www.ObsaNia.example";
    public const string _TITLE = "花伝票２";
    public const string _VERSION = "150124";
    public const string _DB_SOURCE = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

    /// <summary>
    /// Unlike the names that follow, this one has no leading backslash, so a separator must be
    /// added when it is joined to a folder.
    /// </summary>
    public const string _COM_DB_NAME = "flower_main.mdb";
    public const string _COM_DB_NAME1 = "\\JA_Flower21_be.mdb";
    public const string _COM_DB_NAME2 = "\\JA_Flower22_be.mdb";
    public const string _COM_FOLDER_BAK = "\\BAK";
    public const string _COM_FOLDER_LOG = "\\log";
    public const string _COM_FOLDER_OUTPUT = "\\output";

    private cls_constants() {
    }
}

class cls_constants2 {

    public const string _COM_INI_FNAME1 = "\\flower_assist.ini";
    public const string _COM_INI_FNAME2 = "\\MailDeliver.ini";

    public string _ASSIST_PARA1;
    public string[] _ASSIST_strPARA1;
    public string _ASSIST_PARA2;
    public string[] _ASSIST_strPARA2;
    public string _ASSIST_PARA3;
    public string[] _ASSIST_strPARA3;
    public string _MAIL_PARA1;
    public string[] _MAIL_strPARA1;
    public string _MAIL_PARA2;
    public string[] _MAIL_strPARA2;

    /// <summary>
    /// Each new instance gets its own arrays, so changes one caller makes to them don't reach other
    /// instances.
    /// </summary>
    public cls_constants2() {
        _ASSIST_PARA1 = "PARAM";
        _ASSIST_strPARA1 = new string[] { "Irisu", "Suryo" };
        _ASSIST_PARA2 = "SOUND";
        _ASSIST_strPARA2 = new string[] { "ADD", "DELL" };
        _ASSIST_PARA3 = "BACK";
        _ASSIST_strPARA3 = new string[] { "BKFOLDER", "BK_AUTO" };
        _MAIL_PARA1 = "SEND_PARA";
        _MAIL_strPARA1 = new string[] { "IntervalTime", "SendGrp", "SendPort" };
        _MAIL_PARA2 = "MAIL";
        _MAIL_strPARA2 = new string[] { "strAddressFile", "strHost", "strMasterAddress", "strMasterPass", "strMasterName", "strHeadder", "strToAddress" };
    }
}
