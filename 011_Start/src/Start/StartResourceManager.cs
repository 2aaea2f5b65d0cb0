/*
 * Holds the user-interface texts (menu titles, prompts, progress, success and error messages) as a
 * table that maps a key to its text, picked once from the current culture: Italian when the
 * culture name starts with "it", English otherwise. The single instance behind Instance fills the
 * whole table in its private constructor, so the culture in effect when the type is first used
 * decides the language from then on. Callers read texts with GetString, which returns the key
 * itself when no text is stored for it.
 */
namespace Start
{
    /// <summary>
    /// Singleton text table; the constructor is private, so the only instance is the one held in
    /// the static field and reached through Instance.
    /// </summary>
    internal class StartResourceManager
    {
        /// <summary>
        /// Created by the type initializer, which the runtime runs once, so every caller of
        /// Instance shares this object and its table. An exception thrown in the constructor, such
        /// as a duplicate key passed to Add, would surface as a TypeInitializationException on
        /// first use.
        /// </summary>
        private static readonly StartResourceManager instance = new StartResourceManager();

        /// <summary>
        /// Always returns the same object; there is no way to rebuild the table for another culture
        /// after it is created.
        /// </summary>
        public static StartResourceManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Key-to-text map filled only by the constructor and read only by GetString. It uses the
        /// default string comparer, so keys are case-sensitive: "Bkp" and "bkp" are different keys.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> pResources;

        /// <summary>
        /// Reads CurrentCulture once and adds every entry for the chosen language. Changing the
        /// thread culture afterwards has no effect on texts already loaded.
        /// </summary>
        private StartResourceManager()
        {
            pResources = new System.Collections.Generic.Dictionary<string, string>();

            // Keeps the two-letter language part of the culture name, e.g. "it-IT" gives "it" and
            // "en-US" gives "en". A name shorter than two characters, such as the invariant
            // culture's empty name, is kept whole.
            string cultureName = System.Globalization.CultureInfo.CurrentCulture.Name;
            string language = cultureName.Length >= 2 ? cultureName.Substring(0, 2) : cultureName;

            // Only the exact prefix "it" selects Italian; any other language, such as "de" from
            // "de-DE" or the empty invariant name, falls to the English default branch.
            switch (language)
            {
                // Italian texts. Each key may be added only once in this branch, because
                // Dictionary.Add throws on a repeated key and would abort the construction of the
                // singleton.
                case "it":
                    pResources.Add("MsgRestore_db", "Attenzione! Database restore può creare inconsistenza dei dati!");
                    pResources.Add("System", "Sistema");
                    pResources.Add("Export", "Esportazione file");
                    pResources.Add("Update", "Aggiornamento");
                    pResources.Add("BkpRst", "Backup / Ripristino");
                    pResources.Add("BkpMenu", "Backup");
                    pResources.Add("RestoreMenu", "Ripristino");
                    pResources.Add("Utility", "Utility");
                    // The two leading newlines push the prompt down when the message is shown
                    // below other text.
                    pResources.Add("InitMessage", "\n\nPer configurare il dispositivo premere il display entro 5 secondi");

                    pResources.Add("Put_pw", "Inserimento password");
                    pResources.Add("Pw", "Password");
                    pResources.Add("SWcode", "Codice SW");
                    pResources.Add("BSPcode", "Codice BSP");
                    pResources.Add("PATCHcode", "Codice PATCH");
                    pResources.Add("System_reboot", "Il sistema verrà riavviato!");
                    pResources.Add("User", "Nome utente");
                    pResources.Add("Wrong_pw", "Password errata!");
                    pResources.Add("Network", "Impostazioni di rete");
                    pResources.Add("Display", "Calibratura del display");
                    pResources.Add("DisplayRotation", "Rotazione schermo");
                    pResources.Add("Language", "Impostazioni lingua");
                    pResources.Add("SysColors", "Colori di sistema");
                    pResources.Add("ApplicationCfg", "Configurazione applicazione");
                    pResources.Add("ApplicationCfgText", "Selezionare la modalità di funzionamento:");
                    pResources.Add("OnlyOnline", "Disponibile solo in modalità Online");
                    pResources.Add("SwUpdate", "Aggiornamento applicazione");
                    pResources.Add("Bkp", "Backup configurazione");
                    pResources.Add("Restore", "Ripristino configurazione");
                    pResources.Add("Ghost", "Creazione immagine del terminale");
                    pResources.Add("GhostRestore", "Ripristino immagine del terminale");
                    pResources.Add("Factory", "Ripristino configurazione di fabbrica");
                    pResources.Add("Tool", "Installazione schede opzionali");
                    pResources.Add("Close", "Blocco terminale");
                    pResources.Add("Open", "Sblocco terminale");
                    pResources.Add("Extraction_progress", "Estrazione dei file in corso...");
                    pResources.Add("ChooseDestDevice", "Selezionare l'unità di destinazione");
                    pResources.Add("ChooseSorgDevice", "Selezionare l'unità sorgente");
                    pResources.Add("Checksum_err", "File checksum non verificato!");
                    pResources.Add("Export_MPP", "Esportazione file MPP");
                    pResources.Add("Export_Log", "Esportazione log di sistema");
                    pResources.Add("StartUpdate", "Aggiornamento programma di avvio");
                    pResources.Add("StartUpdateFile", "Selezionare il file di aggiornamento");
                    pResources.Add("Module", "Modulo");
                    pResources.Add("Code", "Codice");
                    pResources.Add("Key", "Chiave");
                    pResources.Add("msg_KeyNoValid", "Chiave non valida");
                    pResources.Add("msg_KeyValid", "Chiave valida");
                    pResources.Add("Yes", "Sì");
                    pResources.Add("No", "No");
                    pResources.Add("msg_DelError", "Errore durante la cancellazione di file / directory!");
                    pResources.Add("msg_MoveError", "Errore durante lo spostamento di file / directory!");
                    pResources.Add("BkpRst_UMFconfig", "Configurazione HW");
                    pResources.Add("BkpRst_Logo", "Loghi stampa");
                    pResources.Add("BkpRst_MFconfig", "Configurazione SW");
                    pResources.Add("BkpRst_DBschema", "Schemi Database");
                    pResources.Add("BkpRst_DBstore", "Dati Database");
                    pResources.Add("BkpRst_Customized", "Personalizzazioni");
                    pResources.Add("Copy", "Copia dei file in corso...");
                    pResources.Add("Legal_device", "Terminale legale");
                    pResources.Add("NotLegal_device", "Terminale non legale");
                    pResources.Add("SysColors_Schema", "Schemi colore");
                    // Error texts ending in ": " are prefixes: the code that shows them appends
                    // the error detail after the colon and space.
                    pResources.Add("Bkp_err", "Si è verificato un errore durante il backup: ");
                    pResources.Add("Bkp_ok", "Backup terminato correttamente!");
                    pResources.Add("Bkp_element", "Selezionare le cartelle di cui effettuare il backup");
                    pResources.Add("Bkp_progress", "Backup in corso...");
                    pResources.Add("Bkp_request", "Vuoi effettuare il backup della configurazione?");
                    pResources.Add("Update_err", "Si è verificato un errore durante l'aggiornamento: ");
                    pResources.Add("Update_ok", "Aggiornamento terminato correttamente!");
                    pResources.Add("Update_progress", "Aggiornamento in corso...");
                    pResources.Add("Update_file", "Selezionare il file di aggiornamento");
                    // Starts with a space because it is appended directly after a file name, e.g.
                    // "update.zip" followed by this text.
                    pResources.Add("Update_zipError", " non contiene la cartella Public!");
                    pResources.Add("Update_zipVersionMissing", "Attenzione. L'aggiornamento non contiene le informazioni sulla versione");
                    pResources.Add("Update_zipDifferentVersion", "Attenzione. Versioni programma diverse");
                    pResources.Add("Update_zipDifferentCode", "Attenzione. Codici programma diversi");
                    pResources.Add("Update_SWcode", "Nuovo codice SW");
                    pResources.Add("Update_Continue", "Continuare?");
                    // The update confirmation has its own yes/no keys, separate from the general
                    // "Yes" and "No" entries.
                    pResources.Add("Update_Yes", "Si");
                    pResources.Add("Update_No", "No");
                    pResources.Add("Restore_err", "Si è verificato un errore durante il ripristino: ");
                    pResources.Add("Restore_ok", "Ripristino terminato correttamente!");
                    pResources.Add("Restore_progress", "Ripristino in corso...");
                    pResources.Add("Restore_element", "Selezionare le cartelle di cui effettuare il ripristino");
                    pResources.Add("Restore_request", "Vuoi effettuare il ripristino della configurazione?");
                    // The suffix in parentheses tells the user which archive name pattern the
                    // restore expects, "_bkp.zip" here and "_img.zip" for the image restore.
                    pResources.Add("Restore_file", "Selezionare il file di ripristino (_bkp.zip)");
                    pResources.Add("Restore_file_img", "Selezionare il file di ripristino (_img.zip)");
                    pResources.Add("Clone_progress", "Creazione immagine corso...");
                    pResources.Add("Clone_ok", "Immagine creata correttamente!");
                    pResources.Add("Clone_err", "Si è verificato un errore durante la creazione dell'immagine: ");
                    pResources.Add("Export_err", "Si è verificato un errore durante l'esportazione: ");
                    pResources.Add("Export_ok", "Esportazione terminata correttamente!");
                    pResources.Add("Export_progress", "Esportazione in corso...");
                    pResources.Add("Opt_err", "Si è verificato un errore durante l'installazione delle schede opzionali: ");
                    pResources.Add("Opt_ok", "Il sistema verrà riavviato");
                    pResources.Add("Opt_install", "Installazione delle schede opzionali in corso...");
                    pResources.Add("Opt_notAvailable", "Non disponibile");
                    pResources.Add("Opt_4In6Out", "Scheda 4 input 6 output");
                    pResources.Add("Opt_serial", "Scheda seriale");
                    pResources.Add("Opt_HMS", "Scheda profibus");
                    pResources.Add("Opt_IMPCOUNT", "Scheda DAC/ADC/contaimpulsi");
                    pResources.Add("Opt_sound", "Scheda audio");
                    pResources.Add("Opt_wrongSound", "Scheda audio (solo su slot2)");
                    pResources.Add("Opt_unrecognized", "Scheda non riconosciuta");
                    pResources.Add("Opt_8In12Out", "Scheda 8 input 12 output");
                    // Contains a {0} placeholder, so it has to be passed through string.Format
                    // with the directory or file name; showing it unformatted would display the
                    // braces.
                    pResources.Add("DirNotExist", "La directory {0} non esiste!");
                    pResources.Add("FileNotExist", "Il file {0} non esiste!");
                    pResources.Add("StartUpdate_err", "Errore nell'aggiornamento di start.exe: ");
                    pResources.Add("StartUpdate_progress", "Aggiornamento start.exe in corso...");
                    // The embedded "\n\n" puts the data-loss warning on its own paragraph in the
                    // message box.
                    pResources.Add("Factory_request", "Vuoi ripristinare la configurazione di fabbrica?\n\nTutte le configurazioni e i dati verranno cancellati!");
                    pResources.Add("Factory_ok", "Ripristinata la configurazione di fabbrica");
                    pResources.Add("Factory_err", "Si è verificato un errore durante il ripristino della configurazione di fabbrica: ");
                    pResources.Add("Close_request", "Vuoi bloccare il terminale?");
                    pResources.Add("Close_ok", "Il terminale verrà riavviato");
                    pResources.Add("Close_err", "Si è verificato un errore durante il blocco del terminale: ");
                    pResources.Add("Startup_err", "Si è verificato un errore durente l'esecuzione di BSPPatch.exe: ");
                    pResources.Add("Startup_progress", "Esecuzione di BSPPatch.exe in corso...");
                    pResources.Add("Startup_complete", "Esecuzione di BSPPatch.exe completata!");
                    pResources.Add("Startup", "BSP Patch");
                    pResources.Add("VNC_error", "Errore nell'avvio di VNC server!");
                    pResources.Add("Customized_deleteSelect", "Selezionare le cartelle di personalizzazione da cancellare");
                    // In C# source "\\n" is a backslash followed by the letter n, so the text
                    // shows the path "\nand_flash\extern\customized" rather than starting a new
                    // line.
                    pResources.Add("Customized_delete", "Vuoi cancellare la directory \\nand_flash\\extern\\customized ?");
                    pResources.Add("Customization", "Personalizzazioni");
                    pResources.Add("NoCustomization", "Nessuna personalizzazione presente");
                    pResources.Add("Warning", "ATTENZIONE: non spegnere il terminale durante la procedura!");
                    pResources.Add("Del_Warning", "ATTENZIONE: questa procedura cancella definitivamente la configurazione, i dati e l'applicazione. Procedere?");
                    pResources.Add("Del_Warning1", "ATTENZIONE: Sei sicuro di procedere alla cancellazione di tutto il terminale?");
                    pResources.Add("Del_Ok", "Cancellazione avvenuta con successo!");
                    pResources.Add("Del_NotOk", "Problemi durante la cancellazione!");
                    pResources.Add("Del_Public", "Cancellazione applicazione");
                    pResources.Add("Del_Database_Warning", "ATTENZIONE: questa procedura cancella definitivamente gli archivi. Procedere?");
                    pResources.Add("Del_Database_Ok", "Cancellazione archivi avvenuta con successo!");
                    pResources.Add("Del_Database_NotOk", "Problemi durante la cancellazione degli archivi!");
                    pResources.Add("Del_Database", "Cancellazione archivi");
                    pResources.Add("Del_AccessLevel_Warning", "ATTENZIONE: questa procedura cancella definitivamente i livelli di accesso. Procedere?");
                    pResources.Add("Del_AccessLevel_Ok", "Cancellazione livelli di accesso avvenuta con successo!");
                    pResources.Add("Del_AccessLevel_NotOk", "Problemi durante la cancellazione dei livelli di accesso!");
                    pResources.Add("Del_AccessLevel", "Cancellazione livelli di accesso");
                    pResources.Add("No_DiskSpace", "ATTENZIONE: Spazio insufficiente ");
                    pResources.Add("InitError", "Errore durante l'iniziailizzazione dell'applicazione!");
                    pResources.Add("TestHW", "Test hardware");
                    pResources.Add("CapacitiveCalibration", "Calibrazione display capacitivo");
                    // Ends the Italian branch. This branch has no "Restore_db" entry, so under an
                    // Italian culture GetString("Restore_db") returns "Restore_db" itself.
                    break;

                // English texts, used for every culture other than Italian. The same key set as
                // the Italian branch, plus "Restore_db".
                default:
                    pResources.Add("MsgRestore_db", "Attention! Database restore may create data inconsistencies!");
                    pResources.Add("System", "System");
                    pResources.Add("Export", "Export");
                    pResources.Add("Update", "Update");
                    pResources.Add("BkpRst", "Backup / Restore");
                    pResources.Add("BkpMenu", "Backup");
                    pResources.Add("RestoreMenu", "Restore");
                    pResources.Add("Utility", "Utility");
                    // Same two leading newlines as the Italian text, so both languages are placed
                    // the same way on screen.
                    pResources.Add("InitMessage", "\n\nTo configure the device touch the display within 5 seconds");
                    pResources.Add("Put_pw", "Insert password");
                    pResources.Add("Pw", "Password");
                    pResources.Add("SWcode", "SW Code");
                    pResources.Add("BSPcode", "BSP Code");
                    pResources.Add("PATCHcode", "PATCH Code");
                    pResources.Add("System_reboot", "The system will be restarted!");
                    pResources.Add("User", "User Name");
                    pResources.Add("Wrong_pw", "Wrong password!");
                    pResources.Add("Network", "Network Settings");
                    pResources.Add("Display", "Display Calibration");
                    pResources.Add("DisplayRotation", "Display Rotation");
                    pResources.Add("Language", "Language settings");
                    pResources.Add("SysColors", "System colors");
                    pResources.Add("ApplicationCfg", "Application settings");
                    pResources.Add("ApplicationCfgText", "Select the application operating mode:");
                    pResources.Add("OnlyOnline", "Available only in Online mode");
                    pResources.Add("SwUpdate", "Software update");
                    pResources.Add("Bkp", "Configuration backup");
                    pResources.Add("Restore", "Configuration restore");
                    pResources.Add("Ghost", "Create application image");
                    pResources.Add("GhostRestore", "Restore application image");
                    pResources.Add("Factory", "Restore factory settings");
                    pResources.Add("Tool", "Optional card settings");
                    pResources.Add("Close", "Device lock");
                    pResources.Add("Open", "Device unlock");
                    pResources.Add("Extraction_progress", "File extraction in progress...");
                    pResources.Add("ChooseDestDevice", "Select the destination storage device");
                    pResources.Add("ChooseSorgDevice", "Select source device");
                    pResources.Add("Checksum_err", "File checksum is not verified!");
                    pResources.Add("Export_MPP", "Alibi memory export");
                    pResources.Add("Export_Log", "System log export");
                    pResources.Add("StartUpdate", "Boot update");
                    pResources.Add("StartUpdateFile", "Select update file");
                    pResources.Add("Module", "Module");
                    pResources.Add("Code", "Code");
                    pResources.Add("Key", "Key");
                    pResources.Add("msg_KeyNoValid", "Key not valid");
                    pResources.Add("msg_KeyValid", "Valid key");
                    pResources.Add("Yes", "Yes");
                    pResources.Add("No", "No");
                    pResources.Add("msg_DelError", "Error during deletion of file /directory!");
                    pResources.Add("msg_MoveError", "Error during movement of file /directory!");
                    pResources.Add("BkpRst_UMFconfig", "HW Configuration");
                    pResources.Add("BkpRst_Logo", "Printer Logos");
                    pResources.Add("BkpRst_MFconfig", "SW Configuration");
                    pResources.Add("BkpRst_DBschema", "Database Schemas");
                    pResources.Add("BkpRst_DBstore", "Database Data");
                    pResources.Add("BkpRst_Customized", "Customizations");
                    pResources.Add("Copy", "File copy in progress...");
                    pResources.Add("Legal_device", "Sealed device");
                    pResources.Add("NotLegal_device", "Not sealed device");
                    pResources.Add("SysColors_Schema", "Color schemes");
                    pResources.Add("Bkp_err", "An error has occurred during the backup: ");
                    pResources.Add("Bkp_ok", "Backup completed successfully!");
                    pResources.Add("Bkp_element", "Select the folders to backup");
                    pResources.Add("Bkp_progress", "Backup in progress...");
                    pResources.Add("Bkp_request", "Do you want to backup device configuration?");
                    pResources.Add("Update_err", "An error has occurred during the update: ");
                    pResources.Add("Update_ok", "Update completed successfully!");
                    pResources.Add("Update_progress", "Update in progress...");
                    pResources.Add("Update_file", "Select the update file");
                    // Starts with a space because it is appended directly after the update file
                    // name.
                    pResources.Add("Update_zipError", " file does not contain Public folder!");
                    pResources.Add("Update_zipVersionMissing", "Attention. File does not contain version information");
                    pResources.Add("Update_zipDifferentVersion", "Attention. Software version are different");
                    pResources.Add("Update_zipDifferentCode", "Attention. Software code are different");
                    pResources.Add("Update_SWcode", "New SW code");
                    pResources.Add("Update_Continue", "Continue?");
                    pResources.Add("Update_Yes", "Yes");
                    pResources.Add("Update_No", "No");
                    pResources.Add("Restore_err", "An error has occurred during the restore: ");
                    pResources.Add("Restore_ok", "Restore completed successfully!");
                    pResources.Add("Restore_progress", "Restore in progress...");
                    pResources.Add("Restore_request", "Do you want to restore previous configuration?");
                    pResources.Add("Restore_element", "Select the folders to be restored");
                    pResources.Add("Restore_file", "Select the restore file (_bkp.zip)");
                    pResources.Add("Restore_file_img", "Select the restore file (_img.zip)");
                    // Present only in this branch; under an Italian culture the lookup of this key
                    // falls back to the key text.
                    pResources.Add("Restore_db", "Attention! this may create data inconsistencies!");
                    pResources.Add("Clone_progress", "Ghost creation in progress...");
                    pResources.Add("Clone_ok", "Ghost successfully created!");
                    pResources.Add("Clone_err", "An error has occurred during the ghost creation: ");
                    pResources.Add("Export_err", "An error has occurred during the export: ");
                    pResources.Add("Export_ok", "Export completed successfully!");
                    pResources.Add("Export_progress", "Exporting...");
                    pResources.Add("Opt_err", "There was an error during installation of optional cards: ");
                    pResources.Add("Opt_ok", "The system will reboot");
                    pResources.Add("Opt_install", "Installation of the optional cards in progress...");
                    pResources.Add("Opt_notAvailable", "Not available");
                    pResources.Add("Opt_4In6Out", "4 input 6 output card");
                    pResources.Add("Opt_serial", "Serial card");
                    pResources.Add("Opt_HMS", "Profibus card");
                    pResources.Add("Opt_IMPCOUNT", "DAC/ADC/impulse count card");
                    pResources.Add("Opt_sound", "Sound card");
                    pResources.Add("Opt_wrongSound", "Sound card only on slot 2");
                    pResources.Add("Opt_unrecognized", "Unrecognized card");
                    pResources.Add("Opt_8In12Out", "8 input 12 output card");
                    // Formatted with string.Format like its Italian counterpart; {0} receives the
                    // directory or file name.
                    pResources.Add("DirNotExist", "The directory {0} does not exist!");
                    pResources.Add("FileNotExist", "The file {0} does not exist!");
                    pResources.Add("StartUpdate_err", "An error has occurred during update start.exe: ");
                    pResources.Add("StartUpdate_progress", "start.exe update in progress...");
                    pResources.Add("Factory_request", "Do you want to restore the factory configuration?\nConfigurations and data will be deleted!!!");
                    pResources.Add("Factory_ok", "Factory configuration restored");
                    pResources.Add("Factory_err", "An error has occurred during the factory configuration restore: ");
                    pResources.Add("Close_request", "Do you want to lock the device?");
                    pResources.Add("Close_ok", "The system will reboot");
                    pResources.Add("Close_err", "An error has occurred during the device lock: ");
                    pResources.Add("Startup_err", "An error has occurred executing BSPPatch.exe : ");
                    pResources.Add("Startup_progress", "BSPPatch.exe : update in progress...");
                    pResources.Add("Startup_complete", "BSPPatch.exe : update completed!");
                    pResources.Add("Startup", "BSP Patch");
                    pResources.Add("VNC_error", "VNC server error!");
                    pResources.Add("Customized_deleteSelect", "Select the customize folders to delete");
                    // As in the Italian text, "\\n" and "\\e" are escaped backslashes, so the
                    // message shows a literal path.
                    pResources.Add("Customized_delete", "Do you want to delete \\nand_flash\\extern\\Customized?");
                    pResources.Add("Customization", "Customization");
                    pResources.Add("NoCustomization", "No customization");
                    pResources.Add("Warning", "WARNING: Do not turn off the device during the procedure!");
                    pResources.Add("Del_Warning", "WARNING: This procedure permanently removes the configuration, data and the application. Are you sure you want to continue?");
                    pResources.Add("Del_Warning1", "WARNING: Are you sure you want to delete all?");
                    pResources.Add("Del_Ok", "Deletion completed successfully!");
                    pResources.Add("Del_NotOk", "An error has occurred while deleting!");
                    pResources.Add("Del_Public", "Delete application");
                    pResources.Add("Del_Database_Warning", "WARNING: This procedure permanently removes the database. Are you sure you want to continue?");
                    pResources.Add("Del_Database_Ok", "Database deletion completed successfully!");
                    pResources.Add("Del_Database_NotOk", "An error has occurred while deleting the database!");
                    pResources.Add("Del_Database", "Delete database");
                    pResources.Add("Del_AccessLevel_Warning", "WARNING: This procedure permanently removes the access levels. Are you sure you want to continue?");
                    pResources.Add("Del_AccessLevel_Ok", "Access levels deletion completed successfully!");
                    pResources.Add("Del_AccessLevel_NotOk", "An error has occurred while deleting access levels!");
                    pResources.Add("Del_AccessLevel", "Delete access levels");
                    pResources.Add("No_DiskSpace", "WARNING: Out of space ");
                    pResources.Add("InitError", "Appication initialization error!");
                    pResources.Add("TestHW", "Test hardware");
                    pResources.Add("CapacitiveCalibration", "Capacitive display calibration");
                   // Ends the English branch; after the switch the table is complete and is never
                   // changed again.
                   break;

            }
        }

        /// <summary>
        /// Returns the localized text for a key, or the key unchanged when the table has no entry
        /// for it. A missing entry therefore shows up on screen as the raw key, for example
        /// GetString("Restore_db") under Italian yields "Restore_db". A null key makes ContainsKey
        /// throw ArgumentNullException.
        /// </summary>
        public string GetString(string parameter)
        {
            // Two lookups, ContainsKey and then the indexer; the table is only read after
            // construction, so the entry cannot disappear between them.
            if (pResources.ContainsKey(parameter))
                return pResources[parameter];
            else
                return parameter;
        }
    }
}
