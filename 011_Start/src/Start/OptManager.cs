/*
 * Keeps the per-slot driver entries under HKLM Drivers\Builtin\Slot{N} and Slot{N}b in step with
 * the expansion card that i2c_slot detects in each of three slots. Callers first record a
 * SlotStatus per slot with SetStatus. UpdateRegistry then reads those statuses: it clears slots
 * and reinstalls them from the Drivers\<template> key that matches the detected card, or only
 * clears them. The pSlotToRemove array is the shared state linking SetStatus, UpdateRegistry and
 * RebootRequierd. GetExpType (hardware) and GetRegType (registry) both map to OptType through
 * convertStatus, so their results can be compared directly.
 */
using System;
using Microsoft.Win32;
using System.Threading;

namespace Start
{
    class OptManager
    {
        /// <summary>
        /// Singleton built once by the static constructor, so every caller shares the same slot
        /// status array.
        /// </summary>
        static readonly OptManager instance;
        static OptManager()
        {
            instance = new OptManager();
        }
        public static OptManager Instance
        {
            get { return instance; }
        }
        /// <summary>
        /// Registry value name under which install_exp stores the card type as a DWord and
        /// _getRegType reads it back.
        /// </summary>
        private string OPTCARD_ID_VALUE = "OptioCardType";
        /// <summary>
        /// Only its presence is checked: a slot key holding Prefix but no card type is reported as
        /// WRONG_REGISTRY.
        /// </summary>
        private string OPTCARD_PREFIX_VALUE = "Prefix";

        /// <summary>
        /// Copies the String and DWord values of the template key for the detected card type into
        /// Slot{slot}, then writes the type number under OptioCardType. Serial cards also copy a
        /// second template, with all value kinds, into Slot{slot}b. For example, a serial card in
        /// slot 2 uses Serial21\ and Serial22\. DAC/ADC and audio cards have no template, so only
        /// the type is written. Returns false only when a needed primary template is missing.
        /// </summary>
        private bool install_exp(int slot)
        {

            RegistryKey KeyOpt = null;
            RegistryKey KeySerial = null;
            string regName = "";
            string regNameSecondary = "";
            i2c_slot.tipo_espansione type = i2c_slot.Instance.tipo_opzione(slot);

            switch (type)
            {
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    regName = string.Format("OPTIO{0}\\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    regName = string.Format("OptProf{0}\\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    regName = string.Format("Serial{0}1\\", slot);
                    regNameSecondary = string.Format("Serial{0}2\\", slot);
                    // The COM index adjustment runs before the template check, so it happens even
                    // if install_exp later returns false.
                    if (slot == 1)
                        change_com5();
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    regName = string.Format("OPTIOD{0}\\", slot);
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    break;
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    break;
            }
            if (regName != "")
            {
                KeyOpt = Registry.LocalMachine;
                KeyOpt = KeyOpt.OpenSubKey("Drivers\\" + regName);
                // Returning here leaves Slot{slot} as remove_exp left it, with no OptioCardType
                // value.
                if (KeyOpt == null)
                    return false;
            }

            RegistryKey Key = Microsoft.Win32.Registry.LocalMachine;
            // Opened writable because values are set below; it is created when absent, so Key is
            // usable from here on.
            Key = Key.OpenSubKey(string.Format(@"Drivers\Builtin\Slot{0}\", slot), true);
            if (Key == null)
            {
                Key = Microsoft.Win32.Registry.LocalMachine;
                Key = Key.CreateSubKey(string.Format(@"Drivers\Builtin\Slot{0}\", slot));
            }
            if (KeyOpt != null)
            {
                foreach (string valueName in KeyOpt.GetValueNames())
                {
                    RegistryValueKind kind = KeyOpt.GetValueKind(valueName);
                    // Only String and DWord values are copied; any other kind in the template is
                    // skipped.
                    switch (kind)
                    {
                        case RegistryValueKind.String:
                            string str1 = (string)KeyOpt.GetValue(valueName);
                            Key.SetValue(valueName, str1, kind);
                            break;
                        case RegistryValueKind.DWord:
                            int i = (int)KeyOpt.GetValue(valueName);
                            Key.SetValue(valueName, i, kind);
                            break;
                        default:
                            break;
                    }
                }
                KeyOpt.Close();
            }

            // The enum's numeric value is stored, which _getRegType casts back to
            // i2c_slot.tipo_espansione.
            Key.SetValue(this.OPTCARD_ID_VALUE, (int)type, RegistryValueKind.DWord);

            Key.Close();

            if (regNameSecondary != "")
            {
                KeySerial = Registry.LocalMachine;
                KeySerial = KeySerial.OpenSubKey("Drivers\\" + regNameSecondary);
            }
            // KeySerial stays null for non-serial cards and when the secondary template is
            // missing, so Slot{slot}b is then left untouched and the method still returns true.
            if (KeySerial != null)
            {
                Key = Microsoft.Win32.Registry.LocalMachine;
                Key = Key.OpenSubKey(string.Format(@"Drivers\Builtin\Slot{0}b\", slot), true);
                if (Key == null)
                {
                    Key = Microsoft.Win32.Registry.LocalMachine;
                    Key = Key.CreateSubKey(string.Format(@"Drivers\Builtin\Slot{0}b\", slot));
                }
                foreach (string valueName in KeySerial.GetValueNames())
                {
                    Key.SetValue(valueName, KeySerial.GetValue(valueName),
                        KeySerial.GetValueKind(valueName));
                }

                KeySerial.Close();
                Key.Close();
            }

            return true;
        }

        /// <summary>
        /// Raises the Index value under Serial_Class to at least 10; a value of 10 or more is left
        /// as is. A missing key or Index value means no change.
        /// </summary>
        private void change_com5()
        {
            RegistryKey keys = Microsoft.Win32.Registry.LocalMachine;
            keys = keys.OpenSubKey(@"Drivers\USB\FunctionDrivers\Serial_Class", true);
            if (keys == null)
                return;
            if (keys.GetValue("Index") == null)
                return;
            int index = (int)keys.GetValue("Index");
            if (index < 10)
            {
                index = 10;
                keys.SetValue("Index", index, RegistryValueKind.DWord);
            }
            keys.Close();
        }
        /// <summary>
        /// Empties every value from Slot{slot} and Slot{slot}b, keeping the keys themselves. It
        /// then deletes the serial and I/O config files for that slot whichever card was installed,
        /// so the prior card's files are gone before install_exp runs.
        /// </summary>
        private void remove_exp(int slot)
        {
            RegistryKey Key = Microsoft.Win32.Registry.LocalMachine;
            Key = Key.OpenSubKey(string.Format(@"Drivers\Builtin\Slot{0}\", slot), true);
            if (Key != null)
            {
                foreach (string valueName in Key.GetValueNames())
                {
                    Key.DeleteValue(valueName, true);
                }
                Key.Close();
            }

            Key = Microsoft.Win32.Registry.LocalMachine;

            Key = Key.OpenSubKey(string.Format(@"Drivers\Builtin\Slot{0}b\", slot), true);
            if (Key != null)
            {
                foreach (string valueName in Key.GetValueNames())
                {
                    Key.DeleteValue(valueName, true);
                }
                Key.Close();
            }
            DeleteESPANSIONE_SERIALE(slot);

            // The 6-output/4-input file set is a subset of the 12/8 set, so these deletions
            // overlap; files already gone are skipped by DeleteConfigFile.
            DeleteESPANSIONE_6OUPUT_4INPUT(slot);
            DeleteESPANSIONE_12OUTPUT_8INPUT(slot);
        }

        private void DeleteESPANSIONE_12OUTPUT_8INPUT(int slot)
        {
            //Delete Output Files
            for (int i = 1; i <= 12; i++)
            {
                // Files are numbered slot*100+i, e.g. slot 2 gives Output.201 to Output.212 and
                // Input.201 to Input.208.
                string fileToDelete = string.Format(@"\nand_flash\public\nativeframework\config\CbIOManager.Output.{0}.xml", slot * 100 + i);
                DeleteConfigFile(fileToDelete);
            }
            for (int i = 1; i <= 8; i++)
            {
                string fileToDelete = string.Format(@"\nand_flash\public\nativeframework\config\CbIOManager.Input.{0}.xml", slot * 100 + i);
                DeleteConfigFile(fileToDelete);
            }
        }
        private void DeleteESPANSIONE_6OUPUT_4INPUT(int slot)
        {
            for (int i = 1; i <= 6; i++)
            {
                string fileToDelete = string.Format(@"\nand_flash\public\nativeframework\config\CbIOManager.Output.{0}.xml", slot * 100 + i);
                DeleteConfigFile(fileToDelete);
            }
            for (int i = 1; i <= 4; i++)
            {
                string fileToDelete = string.Format(@"\nand_flash\public\nativeframework\config\CbIOManager.Input.{0}.xml", slot * 100 + i);
                DeleteConfigFile(fileToDelete);
            }
        }

        /// <summary>
        /// Maps each slot to its two COM config files: slot 1 to COM4/COM5, 2 to COM6/COM7, 3 to
        /// COM8/COM9; any other slot deletes nothing.
        /// </summary>
        private void DeleteESPANSIONE_SERIALE(int slot)
        {
            switch (slot)
            {
                default:
                    break;
                case 1:
                    DeleteConfigFile(@"\nand_flash\public\nativeframework\config\COM.COM4.xml");
                    DeleteConfigFile(@"\nand_flash\public\nativeframework\config\COM.COM5.xml");
                    break;
                case 2:
                    DeleteConfigFile(@"\nand_flash\public\nativeframework\config\COM.COM6.xml");
                    DeleteConfigFile(@"\nand_flash\public\nativeframework\config\COM.COM7.xml");
                    break;
                case 3:
                    DeleteConfigFile(@"\nand_flash\public\nativeframework\config\COM.COM8.xml");
                    DeleteConfigFile(@"\nand_flash\public\nativeframework\config\COM.COM9.xml");
                    break;

            }
        }
        /// <summary>
        /// Failures are logged and swallowed so that one undeletable file does not stop the
        /// remaining removals.
        /// </summary>
        private void DeleteConfigFile(string filename)
        {
            try
            {
                if (System.IO.File.Exists(filename))
                {
                    System.IO.File.Delete(filename);
                }
            }
            catch (Exception ex)
            {
                ApplicationLogger.WriteLog("DeleteConfigFile error " + filename);
                ApplicationLogger.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// One-to-one mapping between the two enums; any other value, including a registry number
        /// outside the known types, becomes WRONG_REGISTRY.
        /// </summary>
        private OptType convertStatus(i2c_slot.tipo_espansione type)
        {
            switch (type)
            {
                case i2c_slot.tipo_espansione.INVALID_EXP:
                    return OptType.INVALID_EXP;
                case i2c_slot.tipo_espansione.ESPANSIONE_6OUPUT_4INPUT:
                    return OptType.ESPANSIONE_6OUPUT_4INPUT;
                case i2c_slot.tipo_espansione.ESPANSIONE_SERIALE:
                    return OptType.ESPANSIONE_SERIALE;
                case i2c_slot.tipo_espansione.ESPANSIONE_HMS:
                    return OptType.ESPANSIONE_HMS;
                case i2c_slot.tipo_espansione.ESPANSIONE_DAC_ADC_IMPCOUNT:
                    return OptType.ESPANSIONE_DAC_ADC_IMPCOUNT;
                case i2c_slot.tipo_espansione.ESPANSIONE_AUDIO:
                    return OptType.ESPANSIONE_AUDIO;
                case i2c_slot.tipo_espansione.ESPANSIONE_12OUTPUT_8INPUT:
                    return OptType.ESPANSIONE_12OUPUT_8INPUT;
                default:
                    return OptType.WRONG_REGISTRY;
            }
        }

        /// <summary>
        /// Returns INVALID_EXP when the key is missing or holds neither value, the mapped card type
        /// when OptioCardType exists (it wins over Prefix), and WRONG_REGISTRY when only Prefix is
        /// present.
        /// </summary>
        private OptType _getRegType(string key)
        {
            RegistryKey re = Microsoft.Win32.Registry.LocalMachine;
            re = re.OpenSubKey(key, true);
            if (re == null)
                return OptType.INVALID_EXP;
            object registred_tipo = null;
            bool prefix = false;
            foreach (string valueName in re.GetValueNames())
            {
                if (valueName == OPTCARD_ID_VALUE)
                {
                    registred_tipo = re.GetValue(OPTCARD_ID_VALUE);
                }
                if (valueName == OPTCARD_PREFIX_VALUE)
                {
                    prefix = true;
                }
            }
            re.Close();
            if (registred_tipo != null)
                return this.convertStatus((i2c_slot.tipo_espansione)((int)registred_tipo));
            else if (prefix) return OptType.WRONG_REGISTRY;
            return OptType.INVALID_EXP;
        }

        /// <summary>
        /// Indexed by slot minus one. It starts as UNKNOW, so a slot never given a status is
        /// cleared by UpdateRegistry and counts as needing a reboot.
        /// </summary>
        private SlotStatus[] pSlotToRemove = { SlotStatus.UNKNOW, SlotStatus.UNKNOW, SlotStatus.UNKNOW };

        /// <summary>
        /// Returns true when at least one slot was not OK, meaning its registry keys were cleared
        /// and possibly rewritten. The install_exp result is not part of this value.
        /// </summary>
        public bool UpdateRegistry()
        {
            bool registryChanged = false;
            for (int i = 1; i <= 3; i++)
            {
                switch (pSlotToRemove[i - 1])
                {
                    case SlotStatus.OK:
                        break;
                    case SlotStatus.INSTALL:
                    case SlotStatus.REFRESH:
                        // il tipo precedente va comunque eliminato
                        remove_exp(i);
                        install_exp(i);
                        registryChanged = true;
                        break;
                    case SlotStatus.UNKNOW:
                    default:
                        remove_exp(i);
                        registryChanged = true;
                        break;
                }
            }
            return registryChanged;
        }


        /// <summary>
        /// index is 1-based (1 to 3); any other value throws IndexOutOfRangeException.
        /// </summary>
        public void SetStatus(int index, SlotStatus status)
        {
            pSlotToRemove[index - 1] = status;
        }

        /// <summary>
        /// return the actual opt exp type of board cards
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public OptType GetExpType(int index)
        {
            // Queries the hardware for the card now present, unlike GetRegType, which reads what
            // the registry last recorded.
            return convertStatus(i2c_slot.Instance.tipo_opzione(index));
        }

        /// <summary>
        /// return the actual opt exp type of registry
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public OptType GetRegType(int index)
        {
            // The primary key decides whenever it names a type or is inconsistent. If it is empty
            // but the b key yields anything else, the result is WRONG_REGISTRY; e.g. an empty
            // Slot2 with Prefix in Slot2b gives WRONG_REGISTRY.
            string key1 = string.Format(@"Drivers\Builtin\Slot{0}\", index);
            string key2 = string.Format(@"Drivers\Builtin\Slot{0}b\", index);
            OptType opt1 = _getRegType(key1);
            OptType opt2 = _getRegType(key2);
            switch (opt1)
            {
                case OptType.INVALID_EXP:
                    switch (opt2)
                    {
                        case OptType.INVALID_EXP:
                            return OptType.INVALID_EXP;
                        default:
                            return OptType.WRONG_REGISTRY;
                    }
                default:
                    return opt1;
            }
        }

        /// <summary>
        /// On DD1010 devices only slots 1 and 2 are checked, so slot 3's status is ignored there;
        /// other devices check all three.
        /// </summary>
        public bool RebootRequierd()
        {
            if (DeviceTypeManager.Device == DeviceTypeManager.DeviceType.DD1010)
            {
                for (int i = 1; i <= 2; i++)
                {
                    if (pSlotToRemove[i - 1] != SlotStatus.OK)
                        return true;
                }
            }
            else
            {
                for (int i = 1; i <= 3; i++)
                {
                    if (pSlotToRemove[i - 1] != SlotStatus.OK)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the slot 0 enable output on and slots 1 to 3 off, then switches slot 3 back on.
        /// After a 500 ms pause it runs i2c_slot.verifica_opzioni and finally turns slot 3 off
        /// again. This order is kept so detection runs only after the pause.
        /// </summary>
        public static void Init()
        {
            option_io.Instance.set_output_cpld(option_io.cpld_out.EN_I2C_SLOT0, true);

            option_io.Instance.set_output_cpld(option_io.cpld_out.EN_I2C_SLOT1, false);
            option_io.Instance.set_output_cpld(option_io.cpld_out.EN_I2C_SLOT2, false);
            option_io.Instance.set_output_cpld(option_io.cpld_out.EN_I2C_SLOT3, false);
            option_io.Instance.set_output_cpld(option_io.cpld_out.EN_I2C_SLOT3, true);
            System.Threading.Thread.Sleep(500);

            i2c_slot.Instance.verifica_opzioni();
            option_io.Instance.set_output_cpld(option_io.cpld_out.EN_I2C_SLOT3, false);

        }
    }

}
