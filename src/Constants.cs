/*
 * Holds the application's settings as public static fields. These include string keys for
 * communicator types, device areas, languages, sounds, help, credit, commands and parameters,
 * numeric ids for menu commands and forms, grid sizes, input bounds and image index ranges, and
 * the colors and fonts the forms use. Several arrays are built from fields declared above them and
 * are read by index in step with other lists, so their order matters. C# runs static initializers
 * from top to bottom, so each field must be declared after every field its initializer reads.
 */
using System;
using System.Drawing;
using System.Drawing.Design;

namespace CRS290NET
{
    /// <summary>
    /// The class has default (internal) access, and its fields are neither const nor readonly, so
    /// any code in the assembly can reassign them while the program runs.
    /// </summary>
    class Constants
    {
        #region nazioni
        public static String SYMBOL_EDIT_LABEL = ":";

        //timeout per i messaggi
        public static long ERROR_DIALOG_TIMEOUT = 0;
        /// <summary>
        /// Only the info dialog has a nonzero timeout; the error, confirmation and help timeouts
        /// are all zero.
        /// </summary>
        public static long INFO_DIALOG_TIMEOUT = 3000;
        public static long CONFIRMATION_DIALOG_TIMEOUT = 0;
        public static long HELP_DIALOG_TIMEOUT = 0;
        // tipi dei comunicatori
        public static String COM_1942 = "01942";
        /// <summary>
        /// The type keys are strings, so leading zeros such as the one in "01942" are kept, which a
        /// numeric type would drop.
        /// </summary>
        public static String COM_01941_TP = "01941 TP";
        public static String COM_01941_RF = "01941 RF";
        public static String COM_1913 = "01913";
        public static String DEVICE_ON_OFF = "onOff";
        public static String DEVICE_COMFORT = "comfort";
        public static String DEVICE_PROFILE = "profile";
        public static String DEVICE_SAI = "sai";

        /// <summary>
        /// This array copies the four fields above when the class initializes. Moving it above them
        /// would store nulls, because static initializers run in declaration order.
        /// </summary>
        public static String[] TYPES_CONSTANTS = { COM_1942, COM_01941_TP, COM_01941_RF, COM_1913 };
        public static String[] AREAS_DEVICE_CONSTANTS = { DEVICE_ON_OFF, DEVICE_COMFORT, DEVICE_PROFILE, DEVICE_SAI };
        /// <summary>
        /// LanguageApplicationPanel reads this array with the same index as State.LANGUAGES to
        /// label each checkbox, so the entries must stay in that order.
        /// </summary>
        public static String[] LANGUAGES_CONSTANTS = { "italian", "english", "spanish" };

        // credit 
        public static String[] CREDIT_REQUEST_TYPES = { "creditTypeCall", "creditTypeSms" };
        /// <summary>
        /// The custom preset comes first. Each of the other three presets has a matching type,
        /// phone number and text group in the credit section near the end of the class.
        /// </summary>
        public static String[] CREDIT_PRESETS = { "creditPresetCustom", "creditPresetTim", "creditPresetVodafone", "creditPresetWind" };

        // grid number constants
        public static int SHOW_COMMUNICATOR_GRID_COLS = 2;
        /// <summary>
        /// A 2 by 2 grid gives four cells, the same as MAX_COMUNICATOR_NUMBER.
        /// </summary>
        public static int SHOW_COMMUNICATOR_GRID_ROWS = 2;

        public static int SHOW_AREAS_GRID_COLS = 2;
        public static int SHOW_AREAS_GRID_ROWS = 2;

        /// <summary>
        /// The bookmark and image-manager grids get only a column count; no row count is defined
        /// for them here.
        /// </summary>
        public static int SHOW_BOOKMARKED_GRID_COLS = 3;

        public static int SHOW_COMMAND_GRID_COLS = 3;
        public static int SHOW_COMMAND_GRID_ROWS = 3;

        public static int IMAGES_MANAGER_GRID_COLS = 3;

        // costanti di animazione
        public static int TRANSATION_OUT_ANIMATION_FORM = 500;
        public static int TRANSATION_IN_ANIMATION_FORM = 500;


        // costanti di importazione dello stato da file 
        public static String FILE_CONFIGURATION_EXTENSION = "*.csv";
        public static String START_CODE = "#2009-Import";

        // constanti per i menu
        public static int EXIT_COMMAND = 100;
        /// <summary>
        /// The application-wide menu ids count down from 100, while the panel command ids below
        /// count up from 1 to 20 with no gaps, so the two ranges never overlap.
        /// </summary>
        public static int BACK_COMMAND = 99;
        public static int HELP_COMMAND = 98;
        public static int ABOUT_COMMAND = 97;
        // SETUP COMMAND sarà sempre l'ultimo nelle opzioni di menu' attive 
        public static int SETUP_COMMAND = 96;


        public static int SAVE_COMMAND = 1;
        public static int IMPORT_COMMAND = 2;
        public static int ASSOCIATE_IMAGE_COMMAND = 3;
        public static int DELETE_COMMAND = 4;
        public static int RUN_COMMAND = 5;
        public static int EDIT_COMMAND = 6;
        public static int NEW_COMMAND = 7;
        public static int SELECT_COMMAND = 8;
        public static int DEVICES_COMMAND = 9;
        public static int SHOW_BOOKMARKS_COMMAND = 10;
        public static int SHOW_AREAS_COMMAND = 11;
        public static int REMOVE_BOOKMARK_COMMAND = 12;
        public static int ADD_BOOKMARK_COMMAND = 13;
        public static int MOVE_BEFORE_COMMAND = 14;
        public static int MOVE_AFTER_COMMAND = 15;
        public static int COMUNICATOR_STATE_COMMAND = 16;
        public static int OK_COMMAND = 17;
        public static int SEND_COMMAND = 18;
        public static int EXPLORE_COMMAND = 19;
        public static int PLAY_COMMAND = 20;


        //costanti per gli id dei form

        public static short NO_PARENT = 0;
        /// <summary>
        /// Form ids run from 1 to 17 in order, with 0 meaning no parent and HELP_FORM set apart at
        /// 98. ShowComunicatorPanel passes NO_PARENT to its base constructor.
        /// </summary>
        public static short SETUP_FORM = 1;
        public static short SHOW_COMUNICATORS_FORM = 2;
        public static short EDIT_COMUNICATOR_FORM = 3;
        public static short EDIT_DEVICE_FORM = 4;
        public static short SHOW_AREAS_FORM = 5;
        public static short SHOW_BOOKMARKED_FORM = 6;
        public static short SHOW_DEVICES_FORM = 7;
        public static short SHOW_COMMANDS_FORM = 8;
        public static short FILE_EXPLORER_FORM = 9;
        public static short SETUP_APPLICATION_FORM = 10;
        public static short COMFORT_PARAMETER_FORM = 11;
        public static short PASSWORD_FORM = 12;
        public static short SETUP_APPLICATION_LANGUAGE_FORM = 13;
        public static short SETUP_APPLICATION_LOOK_AND_FEEL_FORM = 14;
        public static short SETUP_APPLICATION_SOUND_EFFECTS_FORM = 15;
        public static short IMAGES_MANAGER_FORM = 16;
        public static short SHOW_PARTIALIZATIONS_FORM = 17;

        public static short HELP_FORM = 98;


        // variabili per gestire le icone e i changeImageDialog
        public static short NO_AREA = 99;
        /// <summary>
        /// NO_AREA and NO_IMAGE both use 99, which lies outside the 0 to 3 range held in
        /// AREAS_IMAGES.
        /// </summary>
        public static short NO_IMAGE = 99;

        //costanti per terostati
        public static double TEMPERATURE_LOWER_BOUND = 0;
        /// <summary>
        /// Temperatures, timer hours and password lengths are stored as lower and upper pairs: 0 to
        /// 40, 1 to 99, and 4 to 10 digits.
        /// </summary>
        public static double TEMPERATURE_UPPER_BOUND = 40;
        // costanti per timer OFF
        public static int HOURS_LOWER_BOUND = 1;
        public static int HOURS_UPPER_BOUND = 99;
        // costanti per la gestione della password
        public static short PASSWORD_LIMIT = 5;
        public static int PASSWORD_MIN_DIGITS = 4;
        public static int PASSWORD_MAX_DIGITS = 10;


        // costanti per i suoni
        public static String SOUND_NAME_STRING = "snd";
        public static String NO_SOUND_STRING = "noSounds";
        public static String SOUND_SENT_STRING = "soundSent";
        public static String SOUND_CONFIRM_STRING = "soundConfirm";
        public static String SOUND_DELETED_STRING = "soundDeleted";
        public static String SOUND_SAVED_STRING = "soundSaved";
        public static String SOUND_ERROR_STRING = "soundError";

        public static String SOUND_START_STRING = "soundStart";
        public static String SOUND_STOP_STRING = "soundStop";

        /// <summary>
        /// This array lists the keys in the same order as SOUNDS below, so a sound id selects its
        /// key by position.
        /// </summary>
        public static String[] SOUND_STRINGS = { SOUND_SENT_STRING, SOUND_CONFIRM_STRING,
                                SOUND_DELETED_STRING, SOUND_SAVED_STRING, SOUND_ERROR_STRING, SOUND_START_STRING, SOUND_STOP_STRING };

        public static short NO_SOUND = 0;
        public static short SOUND_SENT = 0;
        public static short SOUND_CONFIRM = 1;
        public static short SOUND_DELETED = 2;
        public static short SOUND_SAVED = 3;
        public static short SOUND_ERROR = 4;
        public static short SOUND_START = 5;
        public static short SOUND_STOP = 6;

        /// <summary>
        /// Each entry equals its own index, so a sound id picks its key from SOUND_STRINGS
        /// directly. For example, SOUND_ERROR is 4 and SOUND_STRINGS[4] is "soundError".
        /// </summary>
        public static short[] SOUNDS = { SOUND_SENT, SOUND_CONFIRM, SOUND_DELETED, SOUND_SAVED, SOUND_ERROR, SOUND_START, SOUND_STOP };

        public static int AVAILABLE_SOUNDS = 4;

        public static int MAX_COMUNICATOR_NUMBER = 4;

        // costante per il telefono 
        public static String INTERNATIONAL_CHAR_PHONE = "+";
        
        
        
        // costanti di change image dialog
        public static String IMAGE_NAME_STRING = "ico";

        // costanti associate ai bitmap dei pulsanti
        public static short INDEX_OF_APPLICATION_IMAGES = 0;
        /// <summary>
        /// The image list is split into index blocks: application images 0 to 9, communicators 15
        /// to 19, devices 20 to 49, commands 50 to 69, setup images 71 to 74, and custom images
        /// from 75.
        /// </summary>
        public static short NUMBER_OF_APPLICATION_IMAGES = 10;

        public static short CUSTOM_IMAGES_INDEX = 75;

        public static short INDEX_OF_COMMUNICATOR_IMAGES = 15;
        public static short NUMBER_OF_COMMUNICATOR_IMAGES = 5;

        public static short INDEX_OF_DEVICE_IMAGES = 20;
        public static short NUMBER_OF_DEVICE_IMAGES = 30;

        public static short INDEX_OF_COMMAND_IMAGES = 50;
        public static short NUMBER_OF_COMMAND_IMAGES = 20;

        /// <summary>
        /// Each default points into its own block. 15 and 20 are the first communicator and device
        /// slots, and 51 is the second slot of the command block that starts at 50.
        /// </summary>
        public static short DEFAULT_COMUNICATOR_IMAGE = 15;
        public static short DEFAULT_DEVICE_IMAGE = 20;
        public static short DEFAULT_COMMAND_IMAGE = 51;

        public static short APPLICATION_SETUP_IMAGE = 71;
        public static short APPLICATION_SETUP_LANGUAGE_IMAGE = 72;
        public static short APPLICATION_SETUP_LOOKANDFEEL_IMAGE = 73;
        public static short APPLICATION_SETUP_SOUND_IMAGE = 74;

        /// <summary>
        /// This holds the setup sub-images 72 to 74 but not APPLICATION_SETUP_IMAGE itself (71).
        /// </summary>
        public static short[] APPLICATION_SETUP_IMAGES = {APPLICATION_SETUP_LANGUAGE_IMAGE, APPLICATION_SETUP_LOOKANDFEEL_IMAGE, APPLICATION_SETUP_SOUND_IMAGE};

        /// <summary>
        /// A leading zero has no octal meaning in C#, so 00 to 03 are plain 0 to 3.
        /// </summary>
        public static short ONOFF_IMAGE = 00;
        public static short CLIMA_IMAGE = 01;
        public static short COMFORT_IMAGE = 02;
        public static short SAI_IMAGE = 03;

        public static short SAI_PARTIALIZED_ICON = 50;

        public static short[] AREAS_IMAGES = { ONOFF_IMAGE, CLIMA_IMAGE, COMFORT_IMAGE, SAI_IMAGE };
        

        // costanti per la gestione dell'help

        public static String HELP_PREFIX = "help";

        // costanti per i nomi dei comandi
        public static String ACTIVE_COMMAND_NAME = "activeCommand";
        public static String DISABLE_COMMAND_NAME = "disableCommand";
        public static String STATUS_COMMAND_NAME = "statusCommand";
        public static String OFF_COMMAND_NAME = "offCommand";
        public static String OFF_TIMER_COMMAND_NAME = "timedOffCommand";
        public static String MANUAL_COMMAND_NAME = "manualCommand";
        public static String TIMED_MANUAL_COMMAND_NAME = "timedManualCommand";
        public static String AUTO_COMMAND_NAME = "autoCommand";
        public static String ANTIFREEZE_COMMAND_NAME = "antifreezeCommand";
        public static String TEMPERATURES_COMMAND_NAME = "temperaturesCommand";
        public static String TEMPERATURE_1_COMMAND_NAME = "temperature1Command";
        public static String TEMPERATURE_2_COMMAND_NAME = "temperature2Command";
        public static String TEMPERATURE_3_COMMAND_NAME = "temperature3Command";
        public static String MANUAL_TEMPERATURE_COMMAND_NAME = "manualTempCommand";
        public static String ANTIFREEZE_TEMPERATURE_COMMAND_NAME = "antifreezeTempCommand";
        public static String TEMPERATURE_VALUES_COMMAND_NAME = "tempValuesCommand";
        public static String ALARM_TEMPERATURES_COMMAND_NAME = "alarmTemperaturesCommand";
        public static String ALARM_TEMPERATURE_UPPER_BOUND_COMMAND_NAME = "alarmTempUpperBoundCommand";
        public static String ALARM_TEMPERATURE_LOWER_BOUND_COMMAND_NAME = "alarmTempLowerBoundCommand";      
        // credit
        public static String CREDIT_SET_NUMBER_PARAMETER_NAME = "creditOperatorNumberParameter";
        public static String CREDIT_SET_TEXT_PARAMETER_NAME = "creditOperatorTextParameter";
        public static String CREDIT_SET_CALL_COMMAND_NAME = "creditSetCallCommand";
        public static String CREDIT_SET_SMS_COMMAND_NAME = "creditSetSmsCommand";
        public static String CREDIT_GET_PARAMETERS_COMMAND_NAME = "creditGetParametersCommand";
        public static String CREDIT_REQUEST_COMMAND_NAME = "creditGetCommand";

        // costanti per i nomi dei parametri comando
        public static String TEMPERATURE_PARAMETER = "temperatureParameter";
        public static String HOURS_PARAMETER = "hoursParameter";

        public static String SAIPAR_NUMBER_PARAMETER_NAME = "partializationsParameter";


        // Color and font constants

        // FORM BACKGROUND
        public static Color BACKGROUD_COLOR_FORM = Color.Black;
        /// <summary>
        /// A focused control switches from a black background with white text to an orange
        /// background with black text. LanguageCheckBox applies exactly these pairs.
        /// </summary>
        public static Color BACKGROUD_FOCUSED_COLOR_FORM = Color.Orange;

        public static Color EDIT_LABEL_COLOR_FORM = Color.White;

        /// <summary>
        /// FromArgb(int) reads the value as 0xAARRGGBB and these values have no alpha byte, so
        /// full alpha is set on them.
        /// </summary>
        public static Color FIELD_BACKGROUND = Color.FromArgb(255, Color.FromArgb(15132390));
        public static Color FIELD_BACKGROUND_FOCUSED = Color.FromArgb(255, Color.FromArgb(16772557));
        
        // LABEL FONTS PARAMETERS
        public static FontFamily EDIT_LABEL_FONT_FAMILY = FontFamily.GenericSerif;
        /// <summary>
        /// The size is stored as a short and widened to the float that the Font constructor takes.
        /// </summary>
        public static short EDIT_LABEL_FONT_SIZE = 10;
        public static FontStyle EDIT_LABEL_FONT_STYLE = FontStyle.Bold;

        // NOT SELECTED COLORS
        public static Color LABEL_NOT_IN_FOCUS_FORE_COLOR = Color.White;
        
        // SELECTED COLORS
        public static Color LABEL_IN_FOCUS_FORE_COLOR = Color.Black;
        
        // EDIT TEXT FONT PARAMETERS
        public static FontFamily EDIT_TEXT_FONT_FAMILY = FontFamily.GenericSerif;
        public static short EDIT_TEXT_FONT_SIZE = 10;
        public static FontStyle EDIT_TEXT_FONT_STYLE = FontStyle.Bold;

        //LABEL FONT
        public static Font LABEL_FONT = new Font(EDIT_LABEL_FONT_FAMILY,EDIT_LABEL_FONT_SIZE,EDIT_LABEL_FONT_STYLE);
        /// <summary>
        /// Both fonts are built once when the class initializes, from the family, size and style
        /// fields above, which must stay declared before these lines.
        /// </summary>
        public static Font TEXT_FONT = new Font(EDIT_TEXT_FONT_FAMILY, EDIT_TEXT_FONT_SIZE, EDIT_TEXT_FONT_STYLE);

     
         //DIALOGS
        public static int ICON_WIDTH = 46;
        /// <summary>
        /// ComunicatorButtom sets its BorderSize from this value.
        /// </summary>
        public static int BORDER_SIZE = 3;

        /// <summary>
        /// Same as above: full alpha is set on the RGB values.
        /// </summary>
        public static Color INFO_DIALOG_COLOR = Color.FromArgb(255, Color.FromArgb(35650));
        public static Color ERROR_DIALOG_COLOR = Color.FromArgb(255, Color.FromArgb(16714522));
        public static Color CONFIRMATION_DIALOG_COLOR = Color.FromArgb(255, Color.FromArgb(16760320));

        // CREDIT
        public static CreditRequestType CREDIT_VODAFONE_TYPE = CreditRequestType.CALL;
        /// <summary>
        /// Each preset is a request type, a number and a text. The CALL presets leave the text
        /// empty, and only the SMS preset carries message text.
        /// </summary>
        public static String CREDIT_VODAFONE_PHONENUMBER = "404";
        public static String CREDIT_VODAFONE_TEXT = "";

        public static CreditRequestType CREDIT_TIM_TYPE = CreditRequestType.SMS;
        public static String CREDIT_TIM_PHONENUMBER = "40916";
        public static String CREDIT_TIM_TEXT = "PRE CRE SIN";

        public static CreditRequestType CREDIT_WIND_TYPE = CreditRequestType.CALL;
        public static String CREDIT_WIND_PHONENUMBER = "*123#";
        public static String CREDIT_WIND_TEXT = "";

        //SAI PARTIALIZATIONS
        public static String SAI_PARTIALIZATION_NOT_CONFIGURED = "PART_NOT_CONF";
        // number of alarm sections, as many as Device's default partializations
        public static int PARTIALIZATIONS = 9;

        #endregion

    }
}
