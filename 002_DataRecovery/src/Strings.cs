/*
 * Holds the user-interface texts of a file-recovery wizard and its dialogs as public static string
 * fields: one per label, button, column header, message or format pattern. Each field is filled
 * once, during type initialization and in declaration order, with whatever
 * StringTranslator.Translate returns for an English default text and a key string. Texts with
 * numbered placeholders such as {0} are composite format patterns, which callers must fill with
 * arguments at matching positions. The class extends CommonLibrary.Strings, so static members of
 * that base can also be reached through this class's name.
 */
using System;
using CommonLibrary;

/// <summary>
/// The base is written with its namespace because, inside this file, the bare name Strings resolves
/// to this class itself, which would make the class its own base. A field here with the same name
/// as a static field of the base would hide that field for code that goes through this class, but
/// not for code that names CommonLibrary.Strings directly.
/// </summary>
public class Strings:CommonLibrary.Strings
{
    /// <summary>
    /// The fields are static but not readonly, so any code can overwrite them. The value set here
    /// is computed once, when the class is first initialized, and is never recomputed. The single
    /// placeholder takes one argument: formatting with "X" gives "Welcome to X".
    /// </summary>
    public static string STEPWELCOME_TITLE = StringTranslator.Translate("Welcome to {0}", "STEPWELCOME_TITLE");
    public static string STEPWELCOME_DESCRIPTION = StringTranslator.Translate("Choose program action", "STEPWELCOME_DESCRIPTION");
    /// <summary>
    /// The same English text, "Click Next to continue...", appears under several keys in this
    /// class. Each screen can therefore get its own translation, and changing one key's translation
    /// leaves the others as they are.
    /// </summary>
    public static string STEPWELCOME_BOTTOM = StringTranslator.Translate("Click Next to continue...", "STEPWELCOME_BOTTOM");

    /// <summary>
    /// The five actions each pair a title with a description, numbered ACT1 to ACT5. The second
    /// argument here is STEPWELCOME_ACT1TITLE, which is spelled differently from the field name.
    /// Only that string is what gets passed to Translate as the key.
    /// </summary>
    public static string STEPWELCOME_ACT1_TITLE = StringTranslator.Translate("Lost File Recovery", "STEPWELCOME_ACT1TITLE");
    public static string STEPWELCOME_ACT1_DESCRIPTION = StringTranslator.Translate("Recover files deleted by Command + Delete, or emptied from Trash, and lost files from formatted or corrupted partition.", "STEPWELCOME_ACT1_DESCRIPTION");

    public static string STEPWELCOME_ACT2_TITLE = StringTranslator.Translate("Raw Recovery", "STEPWELCOME_ACT2_TITLE");
    public static string STEPWELCOME_ACT2_DESCRIPTION = StringTranslator.Translate("If Lost FileRecovery cannot find your lost files, you can try Raw Recovery, but the recovered files have no original names and folder structure.", "STEPWELCOME_ACT2_DESCRIPTION");

    public static string STEPWELCOME_ACT3_TITLE = StringTranslator.Translate("Recovering data from a Disk Image", "STEPWELCOME_ACT3_TITLE");
    public static string STEPWELCOME_ACT3_DESCRIPTION = StringTranslator.Translate("A Disk Image is a mirror copy of your entire logical drive or physical device stored as file or set of files.", "STEPWELCOME_ACT3_DESCRIPTION");

    public static string STEPWELCOME_ACT4_TITLE = StringTranslator.Translate("Copy files from a Damaged Drives", "STEPWELCOME_ACT4_TITLE");
    public static string STEPWELCOME_ACT4_DESCRIPTION = StringTranslator.Translate("Is great for recovering files from scratched CDs or defective disks. Normally when your computer is unable to copy files from a damaged disk it will abort and delete the part of the file it has copied.", "STEPWELCOME_ACT4_DESCRIPTION");

    public static string STEPWELCOME_ACT5_TITLE = StringTranslator.Translate("Merge broken files", "STEPWELCOME_ACT5_TITLE");
    public static string STEPWELCOME_ACT5_DESCRIPTION = StringTranslator.Translate("Merge several bad copies and make them good.", "STEPWELCOME_ACT5_DESCRIPTION");
    /// <summary>
    /// The remaining texts in this class follow the same pattern: each field name matches its key,
    /// and the first argument holds the English text.
    /// </summary>
    public static string STEPWELCOME_FT = StringTranslator.Translate("Supported File Types", "STEPWELCOME_FT");
    public static string STEPREGISTRATION_TITLE = StringTranslator.Translate("Registration", "STEPREGISTRATION_TITLE");
    public static string STEPREGISTRATION_BTNACTIVATE = StringTranslator.Translate("Activate...", "STEPREGISTRATION_BTNACTIVATE");
    /// <summary>
    /// There are three preset labels: quality, optimized and fast. They hold only wording, with no
    /// numbers, so the retry count and pause that go with each preset are not set in this class.
    /// </summary>
    public static string STEPCOPYDAMAGED_PRESETQUALITY = StringTranslator.Translate("(Recommended) Quality data recovery", "STEPCOPYDAMAGED_PRESETQUALITY");
    public static string STEPCOPYDAMAGED_PRESETOPTIMIZED = StringTranslator.Translate("Optimized for speed and quality", "STEPCOPYDAMAGED_PRESETOPTIMIZED");
    public static string STEPCOPYDAMAGED_PRESETFAST = StringTranslator.Translate("Fast copying", "STEPCOPYDAMAGED_PRESETFAST");
    public static string STEPCOPYDAMAGED_ADJUSTING = StringTranslator.Translate("Adjusting copying preferences", "STEPCOPYDAMAGED_ADJUSTING");
    public static string STEPCOPYDAMAGED_PAUSE = StringTranslator.Translate("Pause between retry attempts (mls)", "STEPCOPYDAMAGED_PAUSE");
    public static string STEPCOPYDAMAGED_NUMBER = StringTranslator.Translate("Number of attempts to read bad sectors", "STEPCOPYDAMAGED_NUMBER");
    /// <summary>
    /// The copy-from-damaged-drive steps run from STEP1 to STEP5. Steps 1 to 4 each have a title
    /// and a bottom text, while STEP5 has only a title.
    /// </summary>
    public static string STEPCOPYDAMAGED_STEP1_TITLEDES = StringTranslator.Translate("Select source files", "STEPCOPYDAMAGED_STEP1_TITLEDES");
    public static string STEPCOPYDAMAGED_STEP1_BOTTOMTEXT = StringTranslator.Translate("Click Next to continue...", "STEPCOPYDAMAGED_STEP1_BOTTOMTEXT");
    public static string STEPCOPYDAMAGED_STEP2_TITLEDES = StringTranslator.Translate("Destination", "STEPCOPYDAMAGED_STEP2_TITLEDES");
    public static string STEPCOPYDAMAGED_STEP2_BOTTOMTEXT = StringTranslator.Translate("Click Next to continue...", "STEPCOPYDAMAGED_STEP2_BOTTOMTEXT");
    public static string STEPCOPYDAMAGED_STEP3_TITLEDES = StringTranslator.Translate("Options", "STEPCOPYDAMAGED_STEP3_TITLEDES");
    public static string STEPCOPYDAMAGED_STEP3_BOTTOMTEXT = StringTranslator.Translate("Click Next to continue...", "STEPCOPYDAMAGED_STEP3_BOTTOMTEXT");
    public static string STEPCOPYDAMAGED_STEP4_TITLEDES = StringTranslator.Translate("Copying", "STEPCOPYDAMAGED_STEP4_TITLEDES");
    public static string STEPCOPYDAMAGED_STEP4_BOTTOMTEXT = StringTranslator.Translate("Please wait...", "STEPCOPYDAMAGED_STEP4_BOTTOMTEXT");
    public static string STEPCOPYDAMAGED_STEP5_TITLEDES = StringTranslator.Translate("Copying finished", "STEPCOPYDAMAGED_STEP5_TITLEDES");
    /// <summary>
    /// The text ends in a colon with no trailing space, so any message placed after it needs its
    /// own separator.
    /// </summary>
    public static string STEPCOPYDAMAGED_PROG_ERROR = StringTranslator.Translate("Error:", "STEPCOPYDAMAGED_PROG_ERROR");
    public static string STEPCOPYDAMAGED_PROG_COMPLETED = StringTranslator.Translate("Copying is Completed. Click Next to continue...", "STEPCOPYDAMAGED_PROG_COMPLETED");
    /// <summary>
    /// This pattern takes five arguments in order. For example, 50, 512, 1024, "1 KB" and 3 give
    /// "50% [512 of 1024 Bytes (1 KB)], Bad Sectors: 3". If a translation keeps this key, it must
    /// keep indices {0} to {4}. If the pattern is passed to String.Format, a literal brace in the
    /// translation must be written doubled, as {{ or }}, or formatting throws a FormatException.
    /// </summary>
    public static string STEPCOPYDAMAGED_PROG_STATISTIC = StringTranslator.Translate("{0}% [{1} of {2} Bytes ({3})], Bad Sectors: {4}", "STEPCOPYDAMAGED_PROG_STATISTIC");




    /// <summary>
    /// These are column headers for the copy-progress list. Their declaration order does not fix
    /// the order in which the columns appear.
    /// </summary>
    public static string STEPCOPYDAMAGED_PROG_CLMNAME = StringTranslator.Translate("File Name", "STEPCOPYDAMAGED_PROG_CLMNAME");
    public static string STEPCOPYDAMAGED_PROG_CLMBADSECTORS = StringTranslator.Translate("Bad Sectors", "STEPCOPYDAMAGED_PROG_CLMBADSECTORS");
    public static string STEPCOPYDAMAGED_PROG_CLMPATH = StringTranslator.Translate("Path", "STEPCOPYDAMAGED_PROG_CLMPATH");
    public static string STEPCOPYDAMAGED_PROG_CLMSIZE = StringTranslator.Translate("Size", "STEPCOPYDAMAGED_PROG_CLMSIZE");
    public static string STEPCOPYDAMAGED_PROG_CLMSTATUS = StringTranslator.Translate("Status", "STEPCOPYDAMAGED_PROG_CLMSTATUS");
    public static string STEPCOPYDAMAGED_PROG_CLMPROGRESS = StringTranslator.Translate("Percent", "STEPCOPYDAMAGED_PROG_CLMPROGRESS");

    /// <summary>
    /// The lost-file and raw-recovery drive-selection steps use identical English texts but
    /// separate keys, so each wizard can be worded differently.
    /// </summary>
    public static string STEPLOSTFILES_STEP1_TITLEDES = StringTranslator.Translate("Select the drive", "STEPLOSTFILES_STEP1_TITLEDES");
    public static string STEPLOSTFILES_STEP1_BOTTOMTEXT = StringTranslator.Translate("Select the drive letter of your card reader, digital device or hard drive and click Next to continue...", "STEPLOSTFILES_STEP1_BOTTOMTEXT");
    public static string STEPLOSTFILES_STEP2_TITLEDES = StringTranslator.Translate("Scanning the file system...", "STEPLOSTFILES_STEP2_TITLEDES");
    public static string STEPLOSTFILES_STEP2_BOTTOMTEXT = StringTranslator.Translate("Please wait...", "STEPLOSTFILES_STEP2_BOTTOMTEXT");
    public static string STEPLOSTFILES_STEP3_TITLEDES = StringTranslator.Translate("View and recover after disk scan", "STEPLOSTFILES_STEP3_TITLEDES");
    public static string STEPLOSTFILES_STEP3_BOTTOMTEXT = StringTranslator.Translate("View and recover.", "STEPLOSTFILES_STEP3_BOTTOMTEXT");
    public static string STEPLOSTFILES_STEP4_TITLEDES = StringTranslator.Translate("Recovery finished", "STEPLOSTFILES_STEP4_TITLEDES");
    /// <summary>
    /// Placeholders {0} and {1} sit next to each other with no separator, so the two arguments
    /// appear joined. For example, "C", ":" and "NTFS" give "Logical Drive C: (NTFS)".
    /// </summary>
    public static string STEPLOSTFILES_STEP1_LOGICALDRIVE = StringTranslator.Translate("Logical Drive {0}{1} ({2})", "STEPLOSTFILES_STEP1_LOGICALDRIVE");
    public static string STEPLOSTFILES_STEP1_MYCOMPUTER = StringTranslator.Translate("My Computer", "STEPLOSTFILES_STEP1_MYCOMPUTER");
    public static string STEPLOSTFILES_STEP1_BTNHEX = StringTranslator.Translate("Hexviewer...", "STEPLOSTFILES_STEP1_BTNHEX");
    public static string STEPLOSTFILES_STEP1_BTNREFRESH = StringTranslator.Translate("Refresh", "STEPLOSTFILES_STEP1_BTNREFRESH");
    public static string STEPLOSTFILES_STEP1_BTNSAVEINFO = StringTranslator.Translate("Save Information in *.txt", "STEPLOSTFILES_STEP1_BTNSAVEINFO");
    /// <summary>
    /// Each of these three patterns takes one argument in position {0}. For example, 125 in
    /// FOUNDELEMENTS gives "Found entries: 125".
    /// </summary>
    public static string STEPLOSTFILES_STEP2_SCANDISKPARTITION = StringTranslator.Translate("Scan disk partition: {0}", "STEPLOSTFILES_STEP2_SCANDISKPARTITION");
    public static string STEPLOSTFILES_STEP2_FOUNDELEMENTS = StringTranslator.Translate("Found entries: {0}", "STEPLOSTFILES_STEP2_FOUNDELEMENTS");
    public static string STEPLOSTFILES_STEP2_SIZEELEMENTS = StringTranslator.Translate("Size: {0}", "STEPLOSTFILES_STEP2_SIZEELEMENTS");
    public static string STEPLOSTFILES_STEP2_CLICKNEXT = StringTranslator.Translate("Click Next to continue...", "STEPLOSTFILES_STEP2_CLICKNEXT");

    public static string STEPLOSTFILES_STEP2_LBLPROGRESS = StringTranslator.Translate("Scanning the file system", "STEPLOSTFILES_STEP2_LBLPROGRESS");	
    /// <summary>
    /// The ampersand before a letter marks that letter as the keyboard access key on controls that
    /// show mnemonics. The ampersand itself is not displayed there, so a translation should keep
    /// one ampersand in front of a suitable letter.
    /// </summary>
    public static string STEPLOSTFILES_STEP2_BTNSTOP = StringTranslator.Translate("&Stop", "STEPLOSTFILES_STEP2_BTNSTOP");
    public static string STEPLOSTFILES_STEP2_LBLPARTITION = StringTranslator.Translate("Partition:", "STEPLOSTFILES_STEP2_LBLPARTITION");	
    public static string STEPLOSTFILES_STEP2_LBLRECORDS = StringTranslator.Translate("Found records:", "STEPLOSTFILES_STEP2_LBLRECORDS");	
    public static string STEPLOSTFILES_STEP2_LBLTOTALSIZE = StringTranslator.Translate("Size:", "STEPLOSTFILES_STEP2_LBLTOTALSIZE");	
    /// <summary>
    /// This button text takes one argument, placed in parentheses: 42 gives "Statistic (42)...".
    /// The similar STEPLOSTFILES_STEP3_BTNSTATISTIC2 has no placeholder and needs no argument.
    /// </summary>
    public static string STEPLOSTFILES_STEP3_BTNSTATISTIC = StringTranslator.Translate("Statistic ({0})...", "STEPLOSTFILES_STEP3_BTNSTATISTIC");
    public static string STEPLOSTFILES_STEP3_BTNTYPE = StringTranslator.Translate("Type", "STEPLOSTFILES_STEP3_BTNTYPE");
    public static string STEPLOSTFILES_STEP3_BTNSTANDRT = StringTranslator.Translate("Standart", "STEPLOSTFILES_STEP3_BTNSTANDRT");
    public static string STEPLOSTFILES_STEP3_CLMNAME = StringTranslator.Translate("Name", "STEPLOSTFILES_STEP3_CLMNAME");
    public static string STEPLOSTFILES_STEP3_CLMSIZE = StringTranslator.Translate("Size", "STEPLOSTFILES_STEP3_CLMSIZE");
    public static string STEPLOSTFILES_STEP3_BTNRECOVERY = StringTranslator.Translate("Recovery...", "STEPLOSTFILES_STEP3_BTNRECOVERY");
    public static string STEPLOSTFILES_STEP3_BTNFILTER = StringTranslator.Translate("Filters", "STEPLOSTFILES_STEP3_BTNFILTER");
    public static string STEPLOSTFILES_STEP3_BTNHIDEEXISTS = StringTranslator.Translate("Hide existing files", "STEPLOSTFILES_STEP3_BTNHIDEEXISTS");
    public static string STEPLOSTFILES_STEP3_BTNHIDEZEROSIZE = StringTranslator.Translate("Hide files with zero size", "STEPLOSTFILES_STEP3_BTNHIDEZEROSIZE");

    public static string STEPLOSTFILES_STEP3_BTNWINDOW = StringTranslator.Translate("Window", "STEPLOSTFILES_STEP3_BTNWINDOW");

    public static string STEPLOSTFILES_STEP3_BTNHEXVIEW = StringTranslator.Translate("Hexviewer...", "STEPLOSTFILES_STEP3_BTNHEXVIEW");
    public static string STEPLOSTFILES_STEP3_BTNSTATISTIC2 = StringTranslator.Translate("Statistic...", "STEPLOSTFILES_STEP3_BTNSTATISTIC2");
    public static string STEPLOSTFILES_STEP3_BTNSETTINGS = StringTranslator.Translate("Settings...", "STEPLOSTFILES_STEP3_BTNSETTINGS");

    public static string STEPLOSTFILES_STEP3_BTNFINDFILE = StringTranslator.Translate("Find File...", "STEPLOSTFILES_STEP3_BTNFINDFILE");

    public static string STEPLOSTFILES_STEP3_MARKFILES = StringTranslator.Translate("Mark one or several files which you want to restore.", "STEPLOSTFILES_STEP3_MARKFILES");
    /// <summary>
    /// The legend has a heading plus four entries: folder, folder with deleted files, file and
    /// deleted file.
    /// </summary>
    public static string STEPLOSTFILES_STEP3_LEGEND_LEGEND = StringTranslator.Translate("Legend:", "STEPLOSTFILES_STEP3_LEGEND_LEGEND");
    public static string STEPLOSTFILES_STEP3_LEGEND_FOLDER = StringTranslator.Translate("Folder", "STEPLOSTFILES_STEP3_LEGEND_FOLDER");
    public static string STEPLOSTFILES_STEP3_LEGEND_DELFLD = StringTranslator.Translate("Folder with deleted files", "STEPLOSTFILES_STEP3_LEGEND_DELFLD");
    public static string STEPLOSTFILES_STEP3_LEGEND_FILE = StringTranslator.Translate("File", "STEPLOSTFILES_STEP3_LEGEND_FILE");
    public static string STEPLOSTFILES_STEP3_LEGEND_DELFILE = StringTranslator.Translate("Deleted file", "STEPLOSTFILES_STEP3_LEGEND_DELFILE");
    public static string STEPRAWFILES_STEP1_TITLEDES = StringTranslator.Translate("Select the drive", "STEPRAWFILES_STEP1_TITLEDES");
    public static string STEPRAWFILES_STEP1_BOTTOMTEXT = StringTranslator.Translate("Select the drive letter of your card reader, digital device or hard drive and click Next to continue...", "STEPRAWFILES_STEP1_BOTTOMTEXT");
    public static string STEPFILETYPES_TITLEDES = StringTranslator.Translate("File types that should be searched for and recovered", "STEPFILETYPES_TITLEDES");
    public static string STEPFILETYPES_BOTTOMTEXT = StringTranslator.Translate("Click Next to continue...", "STEPFILETYPES_BOTTOMTEXT");
    public static string STEPRAWFILES_SETTINGS_TITLEDES = StringTranslator.Translate("Scaning Settings", "STEPRAWFILES_SETTINGS_TITLEDES");
    public static string STEPRAWFILES_SETTINGS_BOTTOMTEXT = StringTranslator.Translate("Click Next to continue...", "STEPRAWFILES_SETTINGS_BOTTOMTEXT");
    /// <summary>
    /// The three scan modes are numbered RB0, RB1 and RB2, but they are declared in the order 1, 2,
    /// 0. Each mode has a label and a matching DES description, so adding a mode means adding both.
    /// </summary>
    public static string STEPRAWFILES_SETTINGS_RB1 = StringTranslator.Translate("To check each sector for existence of files", "STEPRAWFILES_SETTINGS_RB1");
    public static string STEPRAWFILES_SETTINGS_RB1DES = StringTranslator.Translate("Is suitable for any disks. Finds 100% of known files, but works slowly as looks for signatures of files in each sector.", "STEPRAWFILES_SETTINGS_RB1DES");
    public static string STEPRAWFILES_SETTINGS_RB2 = StringTranslator.Translate("To scan each cluster (Recommended)", "STEPRAWFILES_SETTINGS_RB2");
    public static string STEPRAWFILES_SETTINGS_RB2DES = StringTranslator.Translate("Is suitable for disks with working file system. Looks for signatures of files at the beginning of each cluster, ignoring other sectors in a cluster. Works quickly, but can pass files, important for you.", "STEPRAWFILES_SETTINGS_RB2DES");
    public static string STEPRAWFILES_SETTINGS_RB0 = StringTranslator.Translate("To read the file system (Fast)", "STEPRAWFILES_SETTINGS_RB0");
    public static string STEPRAWFILES_SETTINGS_RB0DES = StringTranslator.Translate("Reads the records of the file system and finds deleted files with their names and folders. Works quickly, but finds nothing on a damaged or unknown file system.", "STEPRAWFILES_SETTINGS_RB0DES");
    public static string STEPRAWFILES_STEP2_TITLEDES = StringTranslator.Translate("Scanning drive sectors...", "STEPRAWFILES_STEP2_TITLEDES");
    public static string STEPRAWFILES_STEP2_BOTTOMTEXT = StringTranslator.Translate("Please wait...", "STEPRAWFILES_STEP2_BOTTOMTEXT");

    public static string STEPRAWFILES_STEP3_TITLEDES = StringTranslator.Translate("View and recover after disk scan", "STEPRAWFILES_STEP3_TITLEDES");
    public static string STEPRAWFILES_STEP3_BOTTOMTEXT = StringTranslator.Translate("View and recover.", "STEPRAWFILES_STEP3_BOTTOMTEXT");
    public static string STEPRAWFILES_STEP4_TITLEDES = StringTranslator.Translate("Recovery finished", "STEPRAWFILES_STEP4_TITLEDES");

    /// <summary>
    /// These eight patterns use separate indices from {0} to {10}, so one shared argument array can
    /// fill every line, and each line picks out only its own items. For example, if element 1 of
    /// the array is 42, INFOSCAN gives "Scan progress: 42%". String.Format ignores unused
    /// arguments, but an index past the end of the array throws a FormatException. INFOFOUND
    /// therefore needs at least eleven arguments even though it shows only one.
    /// </summary>
    public static string STEPRAWFILES_STEP2_INFODRIVE = StringTranslator.Translate("Drive: {0}", "STEPRAWFILES_STEP2_INFODRIVE");
    public static string STEPRAWFILES_STEP2_INFOSCAN = StringTranslator.Translate("Scan progress: {1}%", "STEPRAWFILES_STEP2_INFOSCAN");
    public static string STEPRAWFILES_STEP2_INFOSECTOR = StringTranslator.Translate("Read sector: {2} of {3}", "STEPRAWFILES_STEP2_INFOSECTOR");
    public static string STEPRAWFILES_STEP2_INFOSIZE = StringTranslator.Translate("Read size: {4} of {5}", "STEPRAWFILES_STEP2_INFOSIZE");
    public static string STEPRAWFILES_STEP2_INFOSPEED = StringTranslator.Translate("Speed: {6} [{7}] per second", "STEPRAWFILES_STEP2_INFOSPEED");
    public static string STEPRAWFILES_STEP2_INFOELAPSED = StringTranslator.Translate("Elapsed time: {8}", "STEPRAWFILES_STEP2_INFOELAPSED");
    public static string STEPRAWFILES_STEP2_INFODLEFT = StringTranslator.Translate("Time left: {9}", "STEPRAWFILES_STEP2_INFODLEFT");
    public static string STEPRAWFILES_STEP2_INFOFOUND = StringTranslator.Translate("Found entries: {10}", "STEPRAWFILES_STEP2_INFOFOUND");

    /// <summary>
    /// The single argument names the drive that could not be opened. For example, "E:" gives "The
    /// drive E: cannot be opened."
    /// </summary>
    public static string STEPRAWFILES_STEP2_CANNOTOPEN = StringTranslator.Translate("The drive {0} cannot be opened.", "STEPRAWFILES_STEP2_CANNOTOPEN");
    public static string STEPRAWFILES_STEP2_BTNSTOP = StringTranslator.Translate("&Stop...", "STEPRAWFILES_STEP2_BTNSTOP");
    public static string STEPRAWFILES_STEP2_LBLCURRENT = StringTranslator.Translate("Current", "STEPRAWFILES_STEP2_LBLCURRENT");
    public static string STEPRAWFILES_STEP2_LBLEMPTY = StringTranslator.Translate("Empty", "STEPRAWFILES_STEP2_LBLEMPTY");
    public static string STEPRAWFILES_STEP2_LBLNOFILES = StringTranslator.Translate("Without Files", "STEPRAWFILES_STEP2_LBLNOFILES");
    public static string STEPRAWFILES_STEP2_LBLWITHFILES = StringTranslator.Translate("Found Files", "STEPRAWFILES_STEP2_LBLWITHFILES");
    public static string IMAGEFILES_STEP1_TITLEDES = StringTranslator.Translate("Please select the file of drive image (for example: *.iso, *.nrg, *.dat and etc..)", "IMAGEFILES_STEP1_TITLEDES");
    public static string IMAGEFILES_STEP1_BOTTOMTEXT = StringTranslator.Translate("Click Next to continue...", "IMAGEFILES_STEP1_BOTTOMTEXT");
     #region FormHexViewer
    public static string HEXVIEWER_NOTCHARTOFIND = StringTranslator.Translate("No symbol(s) to search.", "HEXVIEWER_NOTCHARTOFIND");
    /// <summary>
    /// This text takes one argument, usually a total: 2048 gives "of 2048".
    /// </summary>
    public static string HEXVIEWER_OF = StringTranslator.Translate("of {0}", "HEXVIEWER_OF");
    public static string HEXVIEWER_COLUMNS = StringTranslator.Translate("Columns {0}", "HEXVIEWER_COLUMNS");
	/// <summary>
	/// The three arguments fill the line, the column and the byte position in that order. For
	/// example, 3, 16 and 47 give "Cursor position Ln 3  Col 16  Byte 47", keeping the two spaces
	/// between the parts.
	/// </summary>
	public static string HEXVIEWER_CURSOR = StringTranslator.Translate("Cursor position Ln {0}  Col {1}  Byte {2}", "HEXVIEWER_CURSOR");
	/// <summary>
	/// The hex viewer's find dialog title has the same English text as FORMFIND_TITLE but its own
	/// key.
	/// </summary>
	public static string HEXVIEWER_TITLE = StringTranslator.Translate("Find", "HEXVIEWER_TITLE");
    public static string HEXVIEWER_LBLSEARCHFOR = StringTranslator.Translate("Search for", "HEXVIEWER_LBLSEARCHFOR");
    /// <summary>
    /// ANSI and HEX label the two ways of entering the search text in the hex viewer's find dialog.
    /// </summary>
    public static string HEXVIEWER_LBLANSI = StringTranslator.Translate("ANSI", "HEXVIEWER_LBLANSI");
    public static string HEXVIEWER_LBLHEX = StringTranslator.Translate("HEX", "HEXVIEWER_LBLHEX");
    public static string HEXVIEWER_LBLMATHCASE = StringTranslator.Translate("Match Case", "HEXVIEWER_LBLMATHCASE");
    public static string HEXVIEWER_LBLSEARCHAREA = StringTranslator.Translate("Search Area", "HEXVIEWER_LBLSEARCHAREA");
    public static string HEXVIEWER_LBLCURRENTPOSITION = StringTranslator.Translate("From current position", "HEXVIEWER_LBLCURRENTPOSITION");
    public static string HEXVIEWER_LBLSTARTPOSITION = StringTranslator.Translate("From start position", "HEXVIEWER_LBLSTARTPOSITION");
    /// <summary>
    /// Both the plain and the ellipsis variants put the access key on F.
    /// </summary>
    public static string HEXVIEWER_BTNFIND = StringTranslator.Translate("&Find", "HEXVIEWER_BTNFIND");
    public static string HEXVIEWER_BTNFINDHEX = StringTranslator.Translate("&Find...", "HEXVIEWER_BTNFINDHEX");
    public static string HEXVIEWER_BTNCANCEL = StringTranslator.Translate("&Cancel", "HEXVIEWER_BTNCANCEL");
    public static string HEXVIEWER_LBLSECTOR = StringTranslator.Translate("Sector", "HEXVIEWER_LBLSECTOR");
    public static string HEXVIEWER_BTNNEXT = StringTranslator.Translate("&Next...", "HEXVIEWER_BTNNEXT");
	#endregion    
    public static string FORMLOADING_LBLLOADING = StringTranslator.Translate("Loading...", "FORMLOADING_LBLLOADING");
    public static string FORMLOADING_LBLCOPYRIGHT = StringTranslator.Translate("Copyright © {0} {1}. All rights reserved.", "FORMLOADING_LBLCOPYRIGHT");
    public static string FORMLOADING_LBLDESCRIPTION = StringTranslator.Translate("Recover lost files from hard drive, external hard drive, USB drive, Memory card, digital camera, mobile phone, music player and other storage media due to deleting, formatting, software crash, hard drive damage, virus attacking, partition loss or other unknown reasons.", "FORMLOADING_LBLDESCRIPTION");
	#region FormTrial
    /// <summary>
    /// This title takes three arguments: the trial length in days, a file-size limit and the days
    /// left. For example, 30, "1 MB" and 12 give "Trial limitation 30 days and 1 MB file size (Left
    /// 12 days)".
    /// </summary>
    public static string FORMTRIAL_TITLE = StringTranslator.Translate("Trial limitation {0} days and {1} file size (Left {2} days)", "FORMTRIAL_TITLE");
    /// <summary>
    /// This message takes two arguments: the size limit in {0} and the days left in {1}. For
    /// example, "1 MB" and 5 give "This is an unregistered copy. You can recover files under 1 MB.
    /// Left 5 day(s)."
    /// </summary>
    public static string FORMTRIAL_DES1 = StringTranslator.Translate("This is an unregistered copy. You can recover files under {0}. Left {1} day(s).", "FORMTRIAL_DES1");
    public static string FORMTRIAL_DES2 = StringTranslator.Translate("If you enjoy this software, you are invited to order and register it. The activated version does not have any limitations and can process as many files as possible. We provide full support and assistance to our subscribers.", "FORMTRIAL_DES2");
    /// <summary>
    /// The text ends with a colon, so something placed after it is expected to follow on from this
    /// sentence.
    /// </summary>
    public static string FORMTRIAL_WLACTIVATION = StringTranslator.Translate("Activation code can be ordered online, over the phone, or by email. Please visit this page to see the available options:", "FORMTRIAL_WLACTIVATION");
    public static string FORMTRIAL_WLACTIVATIONNOTE = StringTranslator.Translate("* Activation code will be emailed to you within minutes.", "FORMTRIAL_WLACTIVATIONNOTE");
    public static string FORMTRIAL_WLFEEDBACK = StringTranslator.Translate("Your feedback is welcome. Please send any comments, error messages, reports or suggestions to our support team. We will be happy to hear from you:", "FORMTRIAL_WLFEEDBACK");
    public static string FORMTRIAL_BTNPURCHASE = StringTranslator.Translate("&Purchase license...", "FORMTRIAL_BTNPURCHASE");
    public static string FORMTRIAL_BTNENTERCODE = StringTranslator.Translate("&Enter code...", "FORMTRIAL_BTNENTERCODE");
    public static string FORMTRIAL_BTNCLOSE = StringTranslator.Translate("&Continue", "FORMTRIAL_BTNCLOSE");
	#endregion    
    public static string FORMSTATISTIC_TITLE = StringTranslator.Translate("Statistic", "FORMSTATISTIC_TITLE");
    /// <summary>
    /// This text takes four arguments: the deleted count, the deleted size, the existing count and
    /// the existing size. For example, 10, "2 MB", 40 and "9 MB" give "Deleted files: 10 [2 MB],
    /// Existing files: 40 [9 MB]".
    /// </summary>
    public static string FORMSTATISTIC_LBLSTATISTIC = StringTranslator.Translate("Deleted files: {0} [{1}], Existing files: {2} [{3}]", "FORMSTATISTIC_LBLSTATISTIC");
    public static string FORMSTATISTIC_BTNCLOSE = StringTranslator.Translate("&Close", "FORMSTATISTIC_BTNCLOSE");
	#region FormRecoveryPath
    public static string FORMRECOVERYPATH_TITLE = StringTranslator.Translate("Recovery", "FORMRECOVERYPATH_TITLE");
    public static string FORMRECOVERYPATH_LBLTITLEDESCRIPTION = StringTranslator.Translate("Please select a folder to store the recovered files", "FORMRECOVERYPATH_LBLTITLEDESCRIPTION");
    public static string FORMRECOVERYPATH_BTNBROWSE = StringTranslator.Translate("&Browse...", "FORMRECOVERYPATH_BTNBROWSE");
    /// <summary>
    /// This is the label for the option that keeps the recovered files in their original folders
    /// instead of flattening them into one.
    /// </summary>
    public static string FORMRECOVERYPATH_CBKEEPTHEFOLDERSTRUCTURE = StringTranslator.Translate("Restore the folder structure", "FORMRECOVERYPATH_CBKEEPTHEFOLDERSTRUCTURE");
    public static string FORMRECOVERYPATH_BTNCANCEL = StringTranslator.Translate("&Cancel", "FORMRECOVERYPATH_BTNCANCEL");
    public static string FORMRECOVERYPATH_BTNOK = StringTranslator.Translate("&Ok", "FORMRECOVERYPATH_BTNOK");
    public static string FORMRECOVERYPATH_ATTENTIONTEXT = StringTranslator.Translate("Don't save files on the same disk from which there is a recovery, it can lead to rewriting of deleted files and to loss of data.", "FORMRECOVERYPATH_ATTENTIONTEXT");
	#endregion    
    public static string FORMRECOVERY_TITLE = StringTranslator.Translate("Recovery", "FORMRECOVERY_TITLE");
    public static string FORMRECOVERY_LBLTITLEDESCRIPTION = StringTranslator.Translate("Please wait...", "FORMRECOVERY_LBLTITLEDESCRIPTION");
    public static string FORMRECOVERY_LBLTITLEDESCRIPTION2 = StringTranslator.Translate("Finished", "FORMRECOVERY_LBLTITLEDESCRIPTION2");
	/// <summary>
	/// This text takes five arguments. For example, 3, "4 MB", 8, "10 MB" and 40 give "Total: 3 [4
	/// MB] of 8 [10 MB] 40%". The percentage is supplied by the caller, not computed from the other
	/// values.
	/// </summary>
	public static string FORMRECOVERY_LBLTOTAL = StringTranslator.Translate("Total: {0} [{1}] of {2} [{3}] {4}%", "FORMRECOVERY_LBLTOTAL");
	/// <summary>
	/// This text takes three arguments. For example, "1 MB", "4 MB" and 25 give "Current: [1 MB] of
	/// [4 MB] 25%". The percent sign comes after {2}, so the caller passes a bare number.
	/// </summary>
	public static string FORMRECOVERY_LBLCURRENT = StringTranslator.Translate("Current: [{0}] of [{1}] {2}%", "FORMRECOVERY_LBLCURRENT");
    /// <summary>
    /// {0} is the number of files left out and {1} the size limit of an unregistered copy.
    /// </summary>
    public static string FORMRECOVERY_SKIPPED = StringTranslator.Translate("{0} file(s) larger than {1} were not recovered.", "FORMRECOVERY_SKIPPED");
    public static string FORMRECOVERY_BTNCLOSE = StringTranslator.Translate("&Close", "FORMRECOVERY_BTNCLOSE");
    public static string FORMRECOVERY_BTNOPENLOCATION = StringTranslator.Translate("Open Windows Explorer to see the files.", "FORMRECOVERY_BTNOPENLOCATION");
    public static string FORMRECOVERY_BTNCANCEL = StringTranslator.Translate("&Cancel", "FORMRECOVERY_BTNCANCEL");
    public static string FORMHEX_TITLE = StringTranslator.Translate("Hex Viewer", "FORMHEX_TITLE");
	#region FormFindResult
    public static string FORMFINDRESULT_TITLE = StringTranslator.Translate("Find Result", "FORMFINDRESULT_TITLE");
    /// <summary>
    /// The first argument fills the brackets and the second is the count. For example, "D:" and 7
    /// give "On drive [D:] found 7 file(s)".
    /// </summary>
    public static string FORMFINDRESULT_LBLTITLEDESCRIPTION = StringTranslator.Translate("On drive [{0}] found {1} file(s)", "FORMFINDRESULT_LBLTITLEDESCRIPTION");
    /// <summary>
    /// This is the "Yes" text placed under the Deleted column (FORMFINDRESULT_CLMDELETED) for
    /// entries that are marked deleted.
    /// </summary>
    public static string FORMFINDRESULT_ISDELETED = StringTranslator.Translate("Yes", "FORMFINDRESULT_ISDELETED");
    public static string FORMFINDRESULT_BTNCLOSE = StringTranslator.Translate("&Close", "FORMFINDRESULT_BTNCLOSE");
    public static string FORMFINDRESULT_BTNRECOVERY = StringTranslator.Translate("&Recovery All Files...", "FORMFINDRESULT_BTNRECOVERY");
    public static string FORMFINDRESULT_CLMNAME = StringTranslator.Translate("File Name", "FORMFINDRESULT_CLMNAME");
    public static string FORMFINDRESULT_CLMPATH = StringTranslator.Translate("Path", "FORMFINDRESULT_CLMPATH");
    public static string FORMFINDRESULT_CLMSIZE = StringTranslator.Translate("Size", "FORMFINDRESULT_CLMSIZE");
    public static string FORMFINDRESULT_CLMDELETED = StringTranslator.Translate("Deleted", "FORMFINDRESULT_CLMDELETED");
	#endregion    
    public static string FORMFIND_TITLE = StringTranslator.Translate("Find", "FORMFIND_TITLE");
    public static string FORMFIND_CHECKBOXNAME = StringTranslator.Translate("File name", "FORMFIND_CHECKBOXNAME");
    public static string FORMFIND_USEREGEX = StringTranslator.Translate("Regular Expressions", "FORMFIND_USEREGEX");
    public static string FORMFIND_CHECKBOXSIZE = StringTranslator.Translate("File size", "FORMFIND_CHECKBOXSIZE");
    public static string FORMFIND_CHECKBOXDATE = StringTranslator.Translate("Date", "FORMFIND_CHECKBOXDATE");
    /// <summary>
    /// There are three date kinds, created, accessed and modified, numbered 1 to 3. A date filter
    /// chooses one of them.
    /// </summary>
    public static string FORMFIND_COMBOBOXDATEUSE1 = StringTranslator.Translate("Created", "FORMFIND_COMBOBOXDATEUSE1");
    public static string FORMFIND_COMBOBOXDATEUSE2 = StringTranslator.Translate("Accessed", "FORMFIND_COMBOBOXDATEUSE2");
    public static string FORMFIND_COMBOBOXDATEUSE3 = StringTranslator.Translate("Modified", "FORMFIND_COMBOBOXDATEUSE3");
    public static string FORMFIND_RADIOBUTTONLAST = StringTranslator.Translate("Over the past", "FORMFIND_RADIOBUTTONLAST");
    /// <summary>
    /// There are ten time spans, numbered 1 to 10 from shortest to longest. Inserting a span in the
    /// middle shifts the numbers of every later field that a caller might rely on.
    /// </summary>
    public static string FORMFIND_COMBOBOXLASTDATE1 = StringTranslator.Translate("1 hour", "FORMFIND_COMBOBOXLASTDATE1");
    public static string FORMFIND_COMBOBOXLASTDATE2 = StringTranslator.Translate("5 hours", "FORMFIND_COMBOBOXLASTDATE2");
    public static string FORMFIND_COMBOBOXLASTDATE3 = StringTranslator.Translate("10 hours", "FORMFIND_COMBOBOXLASTDATE3");
    public static string FORMFIND_COMBOBOXLASTDATE4 = StringTranslator.Translate("24 hours", "FORMFIND_COMBOBOXLASTDATE4");
    public static string FORMFIND_COMBOBOXLASTDATE5 = StringTranslator.Translate("3 days", "FORMFIND_COMBOBOXLASTDATE5");
    public static string FORMFIND_COMBOBOXLASTDATE6 = StringTranslator.Translate("1 week", "FORMFIND_COMBOBOXLASTDATE6");
    public static string FORMFIND_COMBOBOXLASTDATE7 = StringTranslator.Translate("2 weeks", "FORMFIND_COMBOBOXLASTDATE7");
    public static string FORMFIND_COMBOBOXLASTDATE8 = StringTranslator.Translate("1 month", "FORMFIND_COMBOBOXLASTDATE8");
    public static string FORMFIND_COMBOBOXLASTDATE9 = StringTranslator.Translate("3 months", "FORMFIND_COMBOBOXLASTDATE9");
    public static string FORMFIND_COMBOBOXLASTDATE10 = StringTranslator.Translate("6 months", "FORMFIND_COMBOBOXLASTDATE10");
    public static string FORMFIND_RADIOBUTTONPERIOD = StringTranslator.Translate("For the period", "FORMFIND_RADIOBUTTONPERIOD");
    public static string FORMFIND_LBLFROM = StringTranslator.Translate("From", "FORMFIND_LBLFROM");
    public static string FORMFIND_LBLTO = StringTranslator.Translate("to", "FORMFIND_LBLTO");
    /// <summary>
    /// These are the attribute filter labels: hidden, system, archive and read only. "Only deleted
    /// files" follows them as a separate check.
    /// </summary>
    public static string FORMFIND_CHECKBOXATTR = StringTranslator.Translate("Attributes", "FORMFIND_CHECKBOXATTR");
    public static string FORMFIND_CHECKBOXHIDDEN = StringTranslator.Translate("Hidden", "FORMFIND_CHECKBOXHIDDEN");
    public static string FORMFIND_CHECKBOXSYSTEM = StringTranslator.Translate("System", "FORMFIND_CHECKBOXSYSTEM");
    public static string FORMFIND_CHECKBOXARCH = StringTranslator.Translate("Archive", "FORMFIND_CHECKBOXARCH");
    public static string FORMFIND_CHECKBOXONLYREAD = StringTranslator.Translate("Read only", "FORMFIND_CHECKBOXONLYREAD");
    public static string FORMFIND_CHECKBOXDELETED = StringTranslator.Translate("Only deleted files", "FORMFIND_CHECKBOXDELETED");
    public static string FORMFIND_BTNFIND = StringTranslator.Translate("&Find", "FORMFIND_BTNFIND");
    public static string FORMFIND_BTNCANCEL = StringTranslator.Translate("&Cancel", "FORMFIND_BTNCANCEL");
    public static string FORMFIND_BTNSTOP = StringTranslator.Translate("&Stop", "FORMFIND_BTNSTOP");
    public static string DRIVEMAP_SELECT = StringTranslator.Translate("Please select the drive.", "DRIVEMAP_SELECT");
    /// <summary>
    /// These are column headers numbered 0 to 2: extension, then the existing count, then the
    /// deleted count.
    /// </summary>
    public static string STATISTIC_CLM0 = StringTranslator.Translate("Extension", "STATISTIC_CLM0");
    public static string STATISTIC_CLM1 = StringTranslator.Translate("Exists", "STATISTIC_CLM1");
    public static string STATISTIC_CLM2 = StringTranslator.Translate("Deleted", "STATISTIC_CLM2");
    /// <summary>
    /// The single argument is placed between "Recovery" and the ellipsis. For example, "photo.jpg"
    /// gives "Recovery photo.jpg...".
    /// </summary>
    public static string PREVIEW_BTNRECOVERY = StringTranslator.Translate("Recovery {0}...", "PREVIEW_BTNRECOVERY");
    public static string PREVIEW_BTNHEXVIEW = StringTranslator.Translate("Hex Viewer...", "PREVIEW_BTNHEXVIEW");
    public static string PREVIEW_TABPREVIEW = StringTranslator.Translate("Preview", "PREVIEW_TABPREVIEW");
    public static string PREVIEW_TABPROPERTIES = StringTranslator.Translate("Properties", "PREVIEW_TABPROPERTIES");
    public static string MSG_FASTSCANNOTFOUND = StringTranslator.Translate("If you haven't found the deleted files, execute full scanning of a disk.  For execute sector-wise search click Next button.", "MSG_FASTSCANNOTFOUND");
}
