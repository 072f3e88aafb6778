/*
 * Holds the program's interface texts as public static string fields, grouped for buttons, size
 * units, the explorer, file recovery, registration, settings, the about and finish screens, and
 * messages. Each field but ABOUT_DESCRIPTION is set during type initialization from
 * StringTranslator.Translate, given an English default text first and then a key equal to the
 * field's own name. Nothing here recomputes them, so each field keeps whatever that call returned
 * when the class was first initialized. The fields are not readonly, so any code can overwrite
 * them.
 */
using CommonLibrary.Classes;
using System;
using CommonLibrary.Translator;

namespace CommonLibrary
{
    /// <summary>
    /// Not declared static, yet every member is static, so an instance of Strings carries no data
    /// of its own.
    /// </summary>
    public class Strings
    {
        #region Buttons

        /// <summary>
        /// In WinForms button text an ampersand marks the next letter as the access key, so with
        /// this default text Alt+O activates the button; a literal ampersand would have to be
        /// written as "&amp;&amp;".
        /// </summary>
        public static string BUTTON_OK = StringTranslator.Translate("&Ok", "BUTTON_OK");

        public static string BUTTON_CANCEL = StringTranslator.Translate("&Cancel", "BUTTON_CANCEL");

        public static string BUTTON_ENTER = StringTranslator.Translate("&Enter", "BUTTON_ENTER");

        public static string BUTTON_BROWSE = StringTranslator.Translate("&Browse...", "BUTTON_BROWSE");

        public static string BUTTON_REGISTRATION = StringTranslator.Translate("&Registration...", "BUTTON_REGISTRATION");

        public static string BUTTON_ORDERONLINE = StringTranslator.Translate("&Purchase license...", "BUTTON_ORDERONLINE");

        public static string BUTTON_OFFLINEREG = StringTranslator.Translate("&Offline registration...", "BUTTON_OFFLINEREG");

        public static string BUTTON_MENU = StringTranslator.Translate("&Menu", "BUTTON_MENU");

        /// <summary>
        /// The angle bracket is plain text; only the ampersand is special, so the access key here
        /// is B.
        /// </summary>
        public static string BUTTON_BACK = StringTranslator.Translate("< &Back", "BUTTON_BACK");

        public static string BUTTON_NEXT = StringTranslator.Translate("&Next >", "BUTTON_NEXT");

        public static string BUTTON_CLOSE = StringTranslator.Translate("&Close", "BUTTON_CLOSE");

        public static string BUTTON_HELP = StringTranslator.Translate("&Help...", "BUTTON_HELP");

        public static string BUTTON_ENTERKEY = StringTranslator.Translate("&Enter Registration Key...", "BUTTON_ENTERKEY");

        /// <summary>
        /// The ampersand stands before t, so the default access key is T rather than S.
        /// </summary>
        public static string BUTTON_STOP = StringTranslator.Translate("S&top...", "BUTTON_STOP");

        #endregion

        #region Utils

        /// <summary>
        /// {0} is a string.Format placeholder; if Translate returns the default text,
        /// string.Format(UTILS_GB, 1.5) gives "1.5 Gb", with the decimal separator taken from the
        /// current culture.
        /// </summary>
        public static string UTILS_GB = StringTranslator.Translate("{0} Gb", "UTILS_GB");

        public static string UTILS_MB = StringTranslator.Translate("{0} Mb", "UTILS_MB");

        public static string UTILS_KB = StringTranslator.Translate("{0} Kb", "UTILS_KB");

        /// <summary>
        /// Each size-unit text references only index 0, so one argument is enough; extra arguments
        /// are ignored, while passing none makes string.Format throw FormatException.
        /// </summary>
        public static string UTILS_BYTES = StringTranslator.Translate("{0} Byte(s)", "UTILS_BYTES");

        /// <summary>
        /// References indexes 0 to 3, so string.Format must get at least four arguments or it
        /// throws FormatException; for example, arguments 2, 1, 345 and a date fill, in that order,
        /// the major number, minor number, build and release date.
        /// </summary>
        public static string INFO_VERSION = StringTranslator.Translate("Version: {0}.{1} (Build {2}) released on {3}", "INFO_VERSION");
        #endregion

        #region Explorer
        public static string EXPLORER_REFRESH = StringTranslator.Translate("Refresh (F5)", "EXPLORER_REFRESH");

        public static string EXPLORER_UNCHECK = StringTranslator.Translate("Uncheck all (F2)", "EXPLORER_UNCHECK");

        public static string EXPLORER_NOTREADY = StringTranslator.Translate("Not ready", "EXPLORER_NOTREADY");
        #endregion

        #region File Recovery
        #region TargetFolderForm
        public static string TARGETFOLDER_INVALID = StringTranslator.Translate("Invalid folder name.", "TARGETFOLDER_INVALID");

        public static string TARGETFOLDER_KEEPSTUCT = StringTranslator.Translate("Keep the folder structure", "TARGETFOLDER_KEEPSTUCT");

        public static string TARGETFOLDER_SAVEINNEW = StringTranslator.Translate("Save files in folder:", "TARGETFOLDER_SAVEINNEW");

        public static string TARGETFOLDER_SAVEINOLD = StringTranslator.Translate("Save new files in one folder with the source file", "TARGETFOLDER_SAVEINOLD");
        #endregion

        #region PopulateForm
        public static string POPULATEFORM_TITLE = StringTranslator.Translate("Search for files", "POPULATEFORM_TITLE");

        /// <summary>
        /// {0} takes the count, so with the default text a count of 12 gives "Found: 12".
        /// </summary>
        public static string POPULATEFORM_FOUND = StringTranslator.Translate("Found: {0}", "POPULATEFORM_FOUND");
        #endregion

        #endregion
        #region Registration

        #region OfflineRegFor
        public static string OFFREGFORM_TITLE = StringTranslator.Translate("Registration", "OFFREGFORM_TITLE");

        public static string OFFREGFORM_DESCRIPTION = StringTranslator.Translate("Registration key (press Ctrl+V to paste a key from the email):", "OFFREGFORM_DESCRIPTION");

        /// <summary>
        /// Shares its default text with ONREGFORM_WRONG but is looked up under its own key.
        /// </summary>
        public static string OFFREGFORM_WRONG = StringTranslator.Translate("Wrong key", "OFFREGFORM_WRONG");

        public static string OFFREGFORM_THANKYOU = StringTranslator.Translate("Thank you for registering!", "OFFREGFORM_THANKYOU");

        public static string OFFREGFORM_FILEDLG = StringTranslator.Translate("Please select License file", "OFFREGFORM_FILEDLG");

        /// <summary>
        /// Has the FileDialog.Filter form: the part before the bar is the description shown to the
        /// user and "*.reg" is the pattern; a translation must keep that bar and a pattern after
        /// it, or assigning it to Filter throws ArgumentException.
        /// </summary>
        public static string OFFREGFORM_FILE = StringTranslator.Translate("License file|*.reg", "OFFREGFORM_FILE");

        public static string OFFREGFORM_FILEERR = StringTranslator.Translate("This is not license key or file is corrupted.", "OFFREGFORM_FILEERR");
        #endregion

        #region OnlineRegForm

        public static string ONREGFORM_TITLE = StringTranslator.Translate("Online Registration", "ONREGFORM_TITLE");

        public static string ONREGFORM_DESCRIPTION = StringTranslator.Translate("Please, enter your email and online registration code", "ONREGFORM_DESCRIPTION");

        public static string ONREGFORM_EMAIL = StringTranslator.Translate("E-mail", "ONREGFORM_EMAIL");

        public static string ONREGFORM_CODE = StringTranslator.Translate("Online code", "ONREGFORM_CODE");

        /// <summary>
        /// Same default text as OFFREGFORM_WRONG, kept under a separate key.
        /// </summary>
        public static string ONREGFORM_WRONG = StringTranslator.Translate("Wrong key", "ONREGFORM_WRONG");

        public static string ONREGFORM_THANKYOU = StringTranslator.Translate("Thank you for registering!", "ONREGFORM_THANKYOU");

        public static string ONREGFORM_CANNOTCONN = StringTranslator.Translate("Cannot connect to the registration server. Please, check your internet connection", "ONREGFORM_CANNOTCONN");

        public static string ONREGFORM_GETACTIVATIONKEY = StringTranslator.Translate("Get a activation key", "ONREGFORM_GETACTIVATIONKEY");
        #endregion

        #endregion

        public static string EXPLORER_CLMNAME = StringTranslator.Translate("Name", "EXPLORER_CLMNAME");

        public static string EXPLORER_ADDITIONAL = StringTranslator.Translate("Additional", "EXPLORER_ADDITIONAL");
        
        #region CommonSettingsForm

        public static string COMMONSETTINGS_TITLE = StringTranslator.Translate("Common Settings", "COMMONSETTINGS_TITLE");

        public static string COMMONSETTINGS_APPSHUTDOWN = StringTranslator.Translate("Confirm application shutdown", "COMMONSETTINGS_APPSHUTDOWN");

        public static string COMMONSETTINGS__SAVEPOSITION = StringTranslator.Translate("Save window position and size", "COMMONSETTINGS__SAVEPOSITION");

        #endregion

        public static string LANGUAGE_TITLE = StringTranslator.Translate("Interface language", "LANGUAGE_TITLE");

        #region AboutForm

        public static string ABOUT_TITLE = StringTranslator.Translate("About", "ABOUT_TITLE");

        public static string ABOUT_COPIRIGHT = StringTranslator.Translate("This program is protected by copyright law and international agreements.", "ABOUT_COPIRIGHT");

        public static string ABOUT_LICENSEDTO = StringTranslator.Translate("Licensed to:", "ABOUT_LICENSEDTO");

        public static string ABOUT_COPIES = StringTranslator.Translate("Copies licensed:", "ABOUT_COPIES");

        public static string ABOUT_EXPIRED = StringTranslator.Translate("Expired:", "ABOUT_EXPIRED");
        /// <summary>
        /// The only field not passed through StringTranslator: it copies
        /// ProgrammInfo.Instance.Description, so initializing Strings also reads that singleton,
        /// and a later change to the description is not seen here.
        /// </summary>
        public static string ABOUT_DESCRIPTION = ProgrammInfo.Instance.Description;

        public static string ABOUT_FREE = StringTranslator.Translate("This is free software.", "ABOUT_FREE");

        #endregion

        #region FinishForm

        public static string FINISH_BTN_EXPLORE = StringTranslator.Translate("Explore recovered files", "FINISH_BTN_EXPLORE");

        public static string FINISH_DES_EXPLORE = StringTranslator.Translate("Open Windows Explorer to see the recovered files.", "FINISH_DES_EXPLORE");

        public static string FINISH_BTN_NEWTASK = StringTranslator.Translate("New task", "FINISH_BTN_NEWTASK");

        public static string FINISH_DES_NEWTASK = StringTranslator.Translate("Go to first Step and run another task.", "FINISH_DES_NEWTASK");

        public static string FINISH_BTN_FEEDBACK = StringTranslator.Translate("Send your feedback to us!", "FINISH_BTN_FEEDBACK");

        public static string FINISH_DES_FEEDBACK = StringTranslator.Translate("We put great effort in our work and we would really like to know you impressions and advice. Please feel free to leave your comment!", "FINISH_DES_FEEDBACK");

        #endregion

        #region Program messages

        //Titles
        public static string MESSAGE_TITLE_ERROR = StringTranslator.Translate("Error", "MESSAGE_TITLE_ERROR");

        public static string MESSAGE_TITLE_CONFIRMATION = StringTranslator.Translate("Confirmation", "MESSAGE_TITLE_CONFIRMATION");

        public static string MESSAGE_TITLE_ATTENTION = StringTranslator.Translate("Attention", "MESSAGE_TITLE_ATTENTION");

        public static string MESSAGE_TITLE_FOLDNOTEXISTS = StringTranslator.Translate("Folder does not exist", "MESSAGE_TITLE_FOLDNOTEXISTS");

        //Messages
        public static string MESSAGE_APPCLOSE = StringTranslator.Translate("Are you sure you want to exit the application?", "MESSAGE_APPCLOSE");

        public static string MESSAGE_NOFILES = StringTranslator.Translate("Could not find the file specified.", "MESSAGE_NOFILES");

        public static string MESSAGE_CHANGELNG = StringTranslator.Translate("For change language please restart the programm!", "MESSAGE_CHANGELNG");

        public static string MESSAGE_FOLDNOTEXISTS = StringTranslator.Translate("The specified folder does not exist. Do you want to create it?", "MESSAGE_FOLDNOTEXISTS");

        public static string MESSAGE_STOPPROGRESS = StringTranslator.Translate("Are you sure you want to stop progress?", "MESSAGE_STOPPROGRESS");

        public static string MESSAGE_NOMATCHING = StringTranslator.Translate("There are no files matching  specified criteria.", "MESSAGE_NOMATCHING");

        /// <summary>
        /// The \" escapes put literal double quotes around the button name inside the message.
        /// </summary>
        public static string MESSAGE_NORESTORING = StringTranslator.Translate("You haven't restored any of the files. Please make sure that you have marked all required files and pressed the \"Recovery all checked files...\" button in the current dialogue. Do you want to move on to the next step?", "MESSAGE_NORESTORING");

        public static string MESSAGE_FILENOTFOUND = StringTranslator.Translate("File not found", "MESSAGE_FILENOTFOUND");

        public static string MESSAGE_EXECUTEFULLSCANNING = StringTranslator.Translate("If deleted files haven't been found, execute full scanning of a disk. You want to execute full scanning of a disk?", "MESSAGE_EXECUTEFULLSCANNING");
        #endregion
    }
}
