/*
 * Handles the "MP" (weighing) and "MC" (clear) remote commands, answering with a two-character
 * acknowledgement or with the stored weighing record plus its checksum. A weighing runs on its own
 * thread in stringaMpp, which is started either by a command through pesataMpp or by a key through
 * pesataMppDaTasto. Both entry points hand the scale and the origin to that thread through the
 * static fields pBilancia and pDaTasto, so these must be set before the thread starts. The thread
 * writes a fixed-layout "$MP" record into TransmissionManager.StringaMpp, and pPesataInCorso stays
 * true until its finally block runs. Later MP commands return that record, and MC clears it.
 */
namespace TransmissionManager.Commands
{
    #region

    using System;
    using System.Collections.Generic;

    using CbScale;

    using ExtensionPoint;

    using IO_Manager.Input.WeighingEnabled;

    using Log;

    using ManagedFramework;

    using ScaleDefinition;

    using global::TransmissionManager.Transmissions;

    #endregion

    /// <summary>
    /// The mpp cmd.
    /// </summary>
    internal class MppCMD
    {
        #region Constants

        /// <summary>
        /// Risposta comando eseguito.
        /// </summary>
        private const string ACK00 = "OK";

        /// <summary>
        /// Risposta pesata non presente.
        /// </summary>
        private const string ACK01 = "NP";

        /// <summary>
        /// Risposta comando non valido.
        /// </summary>
        private const string ACK02 = "??";

        #endregion

        #region Static Fields

        /// <summary>
        /// The p bilancia.
        /// </summary>
        private static string pBilancia = string.Empty;

        /// <summary>
        /// The p commands.
        /// </summary>
        private static List<string> pCommands = new List<string> { "MP", "MC" };

        /// <summary>
        /// The p da tasto.
        /// </summary>
        private static bool pDaTasto;

        /// <summary>
        /// The p pesata in corso.
        /// </summary>
        private static bool pPesataInCorso;

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Verifica se un comando è presente nella lista
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// Risultato verifica presenza
        /// </returns>
        public static bool ValidCommand(string name)
        {
            // The match is exact and case-sensitive, so only "MP" and "MC" pass; "mp" or " MP" are
            // rejected.
            return pCommands.Contains(name);
        }


        // Eseguo le stringhe passate

        /// <summary>
        /// The execute command.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <param name="dato">
        /// The dato.
        /// </param>
        /// <param name="bilancia">
        /// The bilancia.
        /// </param>
        /// <param name="valore">
        /// The valore.
        /// </param>
        /// <param name="transmission">
        /// The transmission.
        /// </param>
        /// <returns>
        /// The execute command.
        /// </returns>
        public static string ExecuteCommand(string name, string dato, string bilancia, string valore, ITransmission transmission)
        {
            // When MPP is inactive, every command falls through to the "??" answer at the end.
            if (EnvironmentInfo.MPPisActive)
            {
                string result = string.Empty;
                // Each branch either returns directly or breaks, and a break leads to "??". Any
                // command or configuration combination that is not matched below is therefore
                // answered as invalid.
                switch (name)
                {
                    // MP is only accepted with empty valore and dato. The four
                    // RichiestaPesatura/TrasmissioneDati combinations then decide whether to start
                    // a weighing or to send the stored one.
                    case "MP":
                        // Non ci devono essere parametri
                        if (string.IsNullOrEmpty(valore) && string.IsNullOrEmpty(dato))
                        {
                            // In questo caso la pesata viene fatta automaticamente
                            if ((ConfigFunctions.RichiestaPesaturaType.val_Auto == ConfigFunctions.Instance.RichiestaPesatura) && (ConfigFunctions.Instance.TrasmissioneDati == ConfigFunctions.TrasmissioneDatiType.val_EndOperation))
                            {
                                // Se è già in corso una pesata
                                if (pPesataInCorso)
                                {
                                    // With automatic request at end of operation, a second MP
                                    // during a running weighing is refused rather than queued.
                                    return ACK02;
                                }

                                // This starts a new weighing even if StringaMpp already holds one.
                                // The "OK" it returns only confirms that the thread was started;
                                // the weight itself is never returned here.
                                return pesataMpp(bilancia);
                            }

                            if ((ConfigFunctions.Instance.RichiestaPesatura == ConfigFunctions.RichiestaPesaturaType.val_Key) && (ConfigFunctions.Instance.TrasmissioneDati == ConfigFunctions.TrasmissioneDatiType.val_EndOperation))
                            {
                                // Key-triggered weighings at end of operation cannot be requested
                                // remotely.
                                return ACK02;
                            }

                            // Key request with automatic transmission only reads the record left
                            // by pesataMppDaTasto, and only when no scale is named.
                            if ((ConfigFunctions.Instance.RichiestaPesatura == ConfigFunctions.RichiestaPesaturaType.val_Key) && (ConfigFunctions.Instance.TrasmissioneDati == ConfigFunctions.TrasmissioneDatiType.val_Automatic) && string.IsNullOrEmpty(bilancia))
                            {
                                if (string.IsNullOrEmpty(TransmissionManager.StringaMpp))
                                {
                                    // No record is stored yet, so the answer is "NP" rather than
                                    // an error.
                                    return ACK01;
                                }

                                result = TransmissionManager.StringaMpp;
                                // The checksum is computed over the whole record, including the
                                // leading "$MP", and appended after it.
                                return result + RemoteCommands.Instance.CalculateChecksum(result);
                            }

                            // Auto request with automatic transmission sends a stored record if
                            // there is one, and otherwise starts a weighing.
                            if ((ConfigFunctions.Instance.RichiestaPesatura == ConfigFunctions.RichiestaPesaturaType.val_Auto) && (ConfigFunctions.Instance.TrasmissioneDati == ConfigFunctions.TrasmissioneDatiType.val_Automatic))
                            {
                                // Se c'è la pesata in memoria la invio subito
                                if (string.IsNullOrEmpty(TransmissionManager.StringaMpp))
                                {
                                    if (pPesataInCorso)
                                    {
                                        // A weighing is running but has not yet written its
                                        // record, so "NP" (not present) is answered.
                                        return ACK01;
                                    }

                                   return pesataMpp(bilancia);
                                }
                                
                                // When a record exists and a scale is named, this test fails and
                                // control falls to the break, so the answer is "??".
                                if (string.IsNullOrEmpty(bilancia))
                                {
                                    result = TransmissionManager.StringaMpp;
                                    return result + RemoteCommands.Instance.CalculateChecksum(result);
                                }
                            }
                        }
                        break;

                    case "MC":
                        // MC takes no parameters at all and is only allowed with automatic
                        // transmission.
                        if (string.IsNullOrEmpty(valore) && string.IsNullOrEmpty(bilancia) && string.IsNullOrEmpty(dato) && (ConfigFunctions.Instance.TrasmissioneDati == ConfigFunctions.TrasmissioneDatiType.val_Automatic))
                        {
                            return cancellaUltimaPesata();
                        }

                        break;
                }
            }

            return ACK02;
        }


        /// <summary>
        /// The cancella ultima pesata.
        /// </summary>
        /// <returns>
        /// The cancella ultima pesata.
        /// </returns>
        private static string cancellaUltimaPesata()
        {
            // Clearing works only when a record exists; clearing twice answers "OK" and then "??".
            if (!string.IsNullOrEmpty(TransmissionManager.StringaMpp))
            {
                // OnMCFinish runs before the record is cleared, so StringaMpp still holds the old
                // record while the handler runs.
                TransmissionManager.Instance.OnMCFinish(null, EventArgs.Empty);
                TransmissionManager.StringaMpp = string.Empty;
                return ACK00;
            }

            return ACK02;
        }

        /// <summary>
        /// The pesata mpp.
        /// </summary>
        /// <param name="bilancia">
        /// The bilancia.
        /// </param>
        /// <returns>
        /// The pesata mpp.
        /// </returns>
        internal static string pesataMpp(string bilancia)
        {
            // Marks the weighing as command-triggered, so stringaMpp resolves the scale again
            // instead of using pBilancia as given.
            pDaTasto = false;
            // The result is used here only to check that the name resolves; stringaMpp resolves it
            // again.
            string bilanciaMPP = RemoteCommands.Instance.GetScaleMpp(bilancia);

            // Seleziono la bilancia
            // Se nessuna bilancia selezionata dò errore
            if (!string.IsNullOrEmpty(bilanciaMPP))
            {
                // The raw name is stored, not the resolved one. It also becomes the scale field of
                // the record, unless stringaMpp replaces it.
                pBilancia = bilancia;

                var t = new System.Threading.Thread(stringaMpp) { Name = "MPP CMD" };
                t.Start();

                // The answer is returned right after the thread starts, before any weight has been
                // read.
                return ACK00;
            }
            else
            {
                return ACK02;
            }
        }

        /// <summary>
        /// The pesata mpp da tasto.
        /// </summary>
        /// <param name="scale">
        /// The scale.
        /// </param>
        internal static void pesataMppDaTasto(string scale)
        {
            // Invalid or empty scale names are silently ignored: no thread starts and nothing is
            // reported.
            if (!string.IsNullOrEmpty(scale) && CbScale.ScaleDevice.ValidName(scale))
            {
                pDaTasto = true;
                // For key weighings pBilancia already holds the device name that stringaMpp uses
                // directly.
                pBilancia = scale;
                var t = new System.Threading.Thread(stringaMpp) { Name = "Mpp da tasto" };
                t.Start();
            }
        }
        #endregion

        /// <summary>
        /// The mpp weighing in progress.
        /// </summary>
        /// <returns>
        /// The mpp weighing in progress.
        /// </returns>
        public static bool MppWeighingInProgress()
        {
            return pPesataInCorso;
        }

        #region Methods

        /// <summary>
        /// The string mpp.
        /// </summary>
        private static void stringaMpp()
        {
            try
            {
                // The flag is set inside the thread. ExecuteCommand and MppWeighingInProgress read
                // it to refuse or answer "NP" while a weighing runs.
                pPesataInCorso = true;

                TransmissionManager.Instance.OnMPPWeighingInProgress();
                IMPPWeight pes = null;
                // Only the val_Spec answer type includes a date field; the other types leave dt
                // empty.
                bool isDateTimeRequired = ConfigFunctions.Instance.TipoRisposta == ConfigFunctions.TipoRispostaType.val_Spec;
                string dt = string.Empty;

                string number = getNumber();
                string scaleMpp;

                if (pDaTasto)
                {
                    // la bilancia è già settata
                    scaleMpp = pBilancia;
                    // On a wheel-base scale, or when only one scale exists, the scale field of the
                    // record is left empty.
                    if (CbScale.ScaleDevice.GetScaleType(scaleMpp) == ScaleType.WheelBase || CbScale.ScaleDevice.ScaleList().Length == 1)
                    {
                        pBilancia = string.Empty;
                    }
                }
                else
                {
                    scaleMpp = RemoteCommands.Instance.GetScaleMpp(pBilancia);
                }

                // If the scale cannot be resolved, no record is written, and OnNewMPPWeighing is
                // still raised below with a null weighing.
                if (!string.IsNullOrEmpty(scaleMpp))
                {
                    IScaleStatus status = CbScale.ScaleDevice.GetStatus(scaleMpp);

                    if (!status.ValidValue)
                    {
                        if (isDateTimeRequired)
                        {
                            dt = voidDateTime();
                        }

                        // Each failure record keeps the layout of a good one. The status codes "NO
                        // VAL ", "NO FOTO", "ERRMEM " and "NO STAB" are all 7 characters wide, the
                        // same as the padded ID, and empty weights are filled by voidWeights.
                        TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}NO VAL {3}", pBilancia, dt, number, voidWeights(scaleMpp));
                        // Every early return raises OnNewMPPWeighing with pes still null. The
                        // finally block still clears the flag and raises OnMPPWeighingEnd.
                        TransmissionManager.Instance.OnNewMPPWeighing(pes);
                        return;
                    }

                    if (CbScale.ScaleDevice.GetScaleType(scaleMpp) == ScaleType.Calculator)
                    {
                        // For calculator scales the record identifies the scale by its sum setting
                        // rather than by the requested name.
                        pBilancia = CbScale.ScaleDevice.GetSumSetting(scaleMpp);
                    }

                    // Overweight, an invalid weight, a converter failure or a negative net all
                    // produce the same "NO VAL " record.
                    if (status.OverWeight || status.InvalidWeight || status.ConverterFailure || CbScale.ScaleDevice.GetNet(scaleMpp).fValue < 0)
                    {
                        if (isDateTimeRequired)
                        {
                            dt = voidDateTime();
                        }

                        TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}NO VAL {3}", pBilancia, dt, number, voidWeights(scaleMpp));
                        TransmissionManager.Instance.OnNewMPPWeighing(pes);
                        return;
                    }

                    // The weighing-enable input gates the weighing; without it the record carries
                    // "NO FOTO".
                    if (!InputWeighingEnableManager.WeighingEnabled(scaleMpp))
                    {
                        if (isDateTimeRequired)
                        {
                            dt = voidDateTime();
                        }

                        TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}NO FOTO{3}", pBilancia, dt, number, voidWeights(scaleMpp));
                        TransmissionManager.Instance.OnNewMPPWeighing(pes);
                        return;
                    }

                    try
                    {
                        // Any exception while fetching stored weight data is reported as "ERRMEM "
                        // instead of being logged.
                        pes = CbScale.Printing.Print.GetWeightData(scaleMpp);
                    }
                    catch
                    {
                        if (isDateTimeRequired)
                        {
                            dt = voidDateTime();
                        }

                        TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}ERRMEM {3}", pBilancia, dt, number, voidWeights(scaleMpp));
                        TransmissionManager.Instance.OnNewMPPWeighing(pes);
                        return;
                    }

                    if (pes == null)
                    {
                        if (isDateTimeRequired)
                        {
                            dt = voidDateTime();
                        }

                        TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}ERRMEM {3}", pBilancia, dt, number, voidWeights(scaleMpp));
                        TransmissionManager.Instance.OnNewMPPWeighing(pes);
                        return;
                    }

                    switch (pes.Status)
                    {
                        case MPPWeightStatus.Stable:
                            {
                                // For example, ID 42 becomes "0000042", which fills the
                                // 7-character field used by the status codes.
                                string id = pes.ID.ToString().PadLeft(7, '0');

                                if (isDateTimeRequired)
                                {
                                    // The universal sortable pattern gives 20 characters, for
                                    // example yyyy-MM-dd HH:mm:ssZ, which matches the 20 dashes of
                                    // voidDateTime.
                                    dt = pes.Time.ToString(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.UniversalSortableDateTimePattern);
                                }

                                TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}{3}{4}", pBilancia, dt, number, id, getWeights(pes));
                                // The traffic-light bit is set only for a stable, successful
                                // weighing.
                                TransmissionManager.Instance.OnChangeTrafficLightBit(scaleMpp, "1");
                            }

                            break;

                        case MPPWeightStatus.Unvalidated:
                            {
                                IScaleData scaleData = CbScale.ScaleDevice.GetScaleData(scaleMpp);
                                string netKg = string.Empty;
                                string netSuKg = string.Empty;

                                AStringBuilder.SplitUM(scaleData.Net, ref netKg, ref netSuKg);

                                if (isDateTimeRequired)
                                {
                                    dt = voidDateTime();
                                }

                                // A negative net splits the unvalidated case into "NO VAL " rather
                                // than "NO STAB", the same way as the earlier status check.
                                if ((scaleData == null) || scaleData.OverWeight || (Convert.ToDecimal(netKg) < 0))
                                {
                                    TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}NO VAL {3}", pBilancia, dt, number, voidWeights(scaleMpp));
                                }
                                else
                                {
                                    TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}NO STAB{3}", pBilancia, dt, number, voidWeights(scaleMpp));
                                }
                            }

                            break;

                        default:
                            {
                                // Unknown statuses are reported as "ERRMEM "; dt is not set in
                                // this branch.
                                TransmissionManager.StringaMpp = string.Format("$MP{0}{1}{2}ERRMEM {3}", pBilancia, dt, number, voidWeights(scaleMpp));
                            }

                            break;
                    }
                }

                // On the normal path the weighing object is passed on, so handlers get the data
                // that the record was built from.
                TransmissionManager.Instance.OnNewMPPWeighing(pes);
            }

            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, because nothing on this background
                // thread could catch them.
                LogFile.ReportError(e);
            }
            finally
            {
                // The flag is cleared before OnMPPWeighingEnd, so handlers of that event already
                // see no weighing in progress.
                pPesataInCorso = false;
                TransmissionManager.Instance.OnMPPWeighingEnd();
            }
        }


        /// <summary>
        /// The get weights.
        /// </summary>
        /// <param name="pesata">
        /// The pesata.
        /// </param>
        /// <returns>
        /// The get weights.
        /// </returns>
        private static string getWeights(IMPPWeight pesata)
        {
            // Builds the weight part of the record: net (and tare when MemorizzaTara is set) for
            // up to four weights, chosen by Counter.
            string toReturn = string.Empty;
            string net = pesata.Weight1.Net;
            string tara = string.Empty;

            // Tolgo lo space tra i due valori e il primo spazio presente all'inizio
            toReturn = net.Remove(net.LastIndexOf(' '), 1).Substring(1);

            if (ConfigFunctions.Instance.MemorizzaTara)
            {
                if (!string.IsNullOrEmpty(pesata.Weight1.Tare))
                {
                    tara = pesata.Weight1.Tare;
                    toReturn += tara.Remove(tara.LastIndexOf(' '), 1).Substring(1);
                }
                else
                {
                    // A missing tare is filled with the same 10-character placeholder that
                    // voidWeights uses, so the fields stay aligned.
                    toReturn += "--------  ";
                }
            }

            // Weight 1 is always written; Counter 3 adds weights 2 and 3, and counts above 4 add
            // nothing more.
            if (pesata.Counter > 1)
            {
                net = pesata.Weight2.Net;
                toReturn += net.Remove(net.LastIndexOf(' '), 1).Substring(1);

                if (ConfigFunctions.Instance.MemorizzaTara)
                {
                    if (!string.IsNullOrEmpty(pesata.Weight2.Tare))
                    {
                        tara = pesata.Weight2.Tare;
                        toReturn += tara.Remove(tara.LastIndexOf(' '), 1).Substring(1);
                    }
                    else
                    {
                        toReturn += "--------  ";
                    }
                }
            }

            if (pesata.Counter > 2)
            {
                net = pesata.Weight3.Net;
                toReturn += net.Remove(net.LastIndexOf(' '), 1).Substring(1);

                if (ConfigFunctions.Instance.MemorizzaTara)
                {
                    if (!string.IsNullOrEmpty(pesata.Weight3.Tare))
                    {
                        tara = pesata.Weight3.Tare;
                        toReturn += tara.Remove(tara.LastIndexOf(' '), 1).Substring(1);
                    }
                    else
                    {
                        toReturn += "--------  ";
                    }
                }
            }

            if (pesata.Counter > 3)
            {
                net = pesata.Weight4.Net;
                toReturn += net.Remove(net.LastIndexOf(' '), 1).Substring(1);

                if (ConfigFunctions.Instance.MemorizzaTara)
                {
                    if (!string.IsNullOrEmpty(pesata.Weight4.Tare))
                    {
                        tara = pesata.Weight4.Tare;
                        toReturn += tara.Remove(tara.LastIndexOf(' '), 1).Substring(1);
                    }
                    else
                    {
                        toReturn += "--------  ";
                    }
                }
            }

            return toReturn;
        }


        /// <summary>
        /// The void weights.
        /// </summary>
        /// <param name="scale">
        /// The scale.
        /// </param>
        /// <returns>
        /// The void weights.
        /// </returns>
        private static string voidWeights(string scale)
        {
            string toReturn = string.Empty;

            // Wheel-base scales get one placeholder group for every two characters of the sum
            // setting.
            if (CbScale.ScaleDevice.GetScaleType(scale) == ScaleType.WheelBase)
            {
                string dataPack = CbScale.ScaleDevice.GetSumSetting(scale);

                // Only even indices add a group, so the count is the length rounded up to a half.
                // A length of 5 gives groups at 0, 2 and 4, that is 3 groups; an empty setting
                // gives an empty string.
                for (int i = 0; i < dataPack.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        toReturn += "--------  ";
                        if (ConfigFunctions.Instance.MemorizzaTara)
                        {
                            toReturn += "--------  ";
                        }
                    }
                }
            }
            else
            {
                // Other scales get a single net placeholder, plus a tare placeholder when
                // MemorizzaTara is set.
                toReturn = "--------  ";
                if (ConfigFunctions.Instance.MemorizzaTara)
                {
                    toReturn += "--------  ";
                }
            }

            return toReturn;
        }


        /// <summary>
        /// The void date time.
        /// </summary>
        /// <returns>
        /// The void date time.
        /// </returns>
        private static string voidDateTime()
        {
            // The 20 dashes match the width of a real date written with the universal sortable
            // pattern.
            return "--------------------";
        }


        /// <summary>
        /// The padding date time.
        /// </summary>
        /// <param name="dt">
        /// The dt.
        /// </param>
        /// <returns>
        /// The padding date time.
        /// </returns>
        private static string paddingDateTime(string dt)
        {
            // Strings of exactly 19 characters, or longer, are returned unchanged; only shorter
            // ones get a single zero inserted.
            if (dt.Length == 19)
            {
                return dt;
            }

            if (dt.Length < 19)
            {
                // The first two characters must exist. A non-digit in either of them means a
                // one-digit leading field, and that field is padded by prefixing "0".
                if (!char.IsNumber(dt[0]) || !char.IsNumber(dt[1]))
                {
                    dt = "0" + dt;
                    return dt;
                }

                // When the first two characters are digits, the string needs at least 13
                // characters, otherwise indexing throws. The zero is inserted at position 11, in
                // front of the second field.
                if (!char.IsNumber(dt[11]) || !char.IsNumber(dt[12]))
                {
                    dt = dt.Substring(0, 11) + "0" + dt.Substring(11, dt.Length - 11);
                    return dt;
                }
            }
            return dt;
        }


        /// <summary>
        /// The get number.
        /// </summary>
        /// <returns>
        /// The get number.
        /// </returns>
        private static string getNumber()
        {
            // The number field depends on the answer type, and val_Spec uses the terminal number
            // just like val_NumeroTerminale.
            switch (ConfigFunctions.Instance.TipoRisposta)
            {
                case ConfigFunctions.TipoRispostaType.val_Spec:
                case ConfigFunctions.TipoRispostaType.val_NumeroTerminale:
                    return ConfigFunctions.Instance.NumeroTerminaleMpp;

                case ConfigFunctions.TipoRispostaType.val_NumeroMatricola:
                    string serial = CbScale.Info.SerialNumber;
                    // Serial numbers are fixed at 8 characters: "1234" becomes "00001234", and a
                    // longer serial is replaced by eight dashes instead of being cut.
                    if (serial.Length > 8)
                    {
                        serial = "--------";
                    }
                    else if (serial.Length < 8)
                    {
                        serial = serial.PadLeft(8, '0');
                    }

                    return serial;
            }

            // Any other answer type leaves the number field out of the record.
            return string.Empty;
        }

        #endregion
    }
}
