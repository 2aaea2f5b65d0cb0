// Stand-in for the native scale service "Bilancia.BilanciaService" and the scale board behind it.
// Compiled into PluginCbMpp at the transport seam of CbScaleCommunication.LocalCommunication.
// State: one register set per scale instance ('0' = the board): the defaults below, overridden by the
// lines "<instance>.<NAME>=<value>" of the file named by the environment variable SCALE_SERVICE_STATE
// (reloaded when the file changes). WEIGHT is the load on the platform (main unit); GROSS, NET and
// TARE are computed from it, ZERO, TARE and STABLE; a sum scale's (SUMSETTING "1+2") are the sums of its
// scales'; "<instance>.CRC=BAD" sends wrong reply CRCs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Bilancia
{
    internal static class BilanciaService
    {
        private static readonly string DEFAULT_STATE =
            "0.SCALES=12\n0.SN=00012345\n0.LEGAL=1\n0.NTEP=0\n" +
            "1.NAME=1\n1.TYPE=Single\n1.DIGITAL=0\n1.INTERNAL=1\n1.FIRMWARE=AD1.04\n1.WEIGHT=12.345\n1.ZERO=0\n1.TARE=0\n1.TARETYPE=NoTare\n1.STABLE=1\n" +
            "1.MAX=15\n1.DD=0.005\n1.DEC=3\n1.UNITM=kg\n1.UNIT2=lb\n1.FACTOR2=2.20462\n1.UNITSEL=1\n1.CELLS=0\n1.SUMSETTING=\n" + PARAMS.Replace("#", "1") +
            "2.NAME=2\n2.TYPE=Single\n2.DIGITAL=1\n2.INTERNAL=1\n2.FIRMWARE=DG2.10\n2.WEIGHT=250.5\n2.ZERO=0\n2.TARE=0\n2.TARETYPE=NoTare\n2.STABLE=1\n" +
            "2.MAX=600\n2.DD=0.1\n2.DEC=1\n2.UNITM=kg\n2.UNIT2=\n2.FACTOR2=1\n2.UNITSEL=1\n2.CELLS=4\n2.CELLW=62.6;62.7;62.6;62.6\n2.CELLC=125200;125400;125210;125190\n2.CELLST=0;0;0;0\n2.SUMSETTING=\n" + PARAMS.Replace("#", "2");

        private const string PARAMS = "#.PARAM_DISTARA=SI\n#.PARAM_TBLOC=0\n#.PARAM_PORT=COM1\n#.PARAM_DDSTAB=1\n#.PARAM_NCSTAB=10\n#.PARAM_FILTRD=16\n" +
            "#.PARAM_FILT_SOM=8\n#.PARAM_FILT_MON=8\n#.PARAM_FILT_FIR=NO\n#.PARAM_F_HIMON=0\n#.PARAM_TARAIMP=NO\n";

        private static readonly object pLock = new object();

        private static Dictionary<char, Dictionary<string, string>> pState;

        private static string pLoaded;

        /// <summary>
        /// Answers one request with the frame "value;crc". Unknown scales, registers and refused
        /// commands answer "ERR".
        /// </summary>
        internal static string Request(char instance, string command, string name, string value)
        {
            lock (pLock)
            {
                load();
                string reply = "ERR";
                Dictionary<string, string> regs;
                if (pState.TryGetValue(instance, out regs))
                {
                    if (command == "GET") reply = get(regs, name);
                    else if (command == "SET") { regs[name] = value; reply = "OK"; }
                    else if (command == "EXEC") reply = exec(regs, name, value);
                }
                UInt16 crc = PluginCbMpp.Cryptography.GetCRC16(reply);
                if (regs != null && regs.ContainsKey("CRC") && regs["CRC"] == "BAD") crc ^= 0xFFFF;
                return reply + ";" + crc;
            }
        }

        private static string get(Dictionary<string, string> regs, string name)
        {
            string sum;
            if ((name == "GROSS" || name == "NET" || name == "TARE") && regs.TryGetValue("SUMSETTING", out sum) && sum.Length > 0)
            {
                double total = 0;
                foreach (string scale in sum.Split('+'))
                    foreach (Dictionary<string, string> other in pState.Values)
                        if (other != regs && other.ContainsKey("NAME") && other["NAME"] == scale)
                            total += double.Parse(get(other, name), CultureInfo.InvariantCulture);
                return total.ToString(CultureInfo.InvariantCulture);
            }
            if (name == "GROSS" || name == "NET" || name == "TARE")
            {
                double factor = regs["UNITSEL"] == "2" ? num(regs, "FACTOR2") : 1;
                double gross = num(regs, "WEIGHT") - num(regs, "ZERO");
                double value = name == "GROSS" ? gross : name == "NET" ? gross - num(regs, "TARE") : num(regs, "TARE");
                return (factor * value).ToString(CultureInfo.InvariantCulture);
            }
            string v;
            return regs.TryGetValue(name, out v) ? v : "ERR";
        }

        private static string exec(Dictionary<string, string> regs, string name, string value)
        {
            // Zero and tare are taken only on a stable weight, as the board does.
            bool stable = regs["STABLE"] == "1";
            switch (name)
            {
                case "ZERO":
                    if (!stable) return "ERR";
                    regs["ZERO"] = regs["WEIGHT"];
                    regs["TARE"] = "0";
                    regs["TARETYPE"] = "NoTare";
                    return "OK";
                case "TARE":
                    if (!stable) return "ERR";
                    regs["TARE"] = (num(regs, "WEIGHT") - num(regs, "ZERO")).ToString(CultureInfo.InvariantCulture);
                    regs["TARETYPE"] = "Auto";
                    return "OK";
                case "PRESETTARE":
                    double tare;
                    if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out tare) || tare < 0) return "ERR";
                    regs["TARE"] = value;
                    regs["TARETYPE"] = "Preset";
                    return "OK";
                case "CLEARTARE":
                    regs["TARE"] = "0";
                    regs["TARETYPE"] = "NoTare";
                    return "OK";
            }
            return "ERR";
        }

        private static double num(Dictionary<string, string> regs, string name)
        {
            return double.Parse(regs[name], CultureInfo.InvariantCulture);
        }

        private static void load()
        {
            string file = Environment.GetEnvironmentVariable("SCALE_SERVICE_STATE");
            string key = string.IsNullOrEmpty(file) ? string.Empty : file + File.GetLastWriteTimeUtc(file).Ticks + new FileInfo(file).Length;
            if (pState != null && key == pLoaded) return;
            pLoaded = key;
            pState = new Dictionary<char, Dictionary<string, string>>();
            string text = DEFAULT_STATE + (string.IsNullOrEmpty(file) ? string.Empty : File.ReadAllText(file));
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim('\r');
                int eq = line.IndexOf('=');
                if (line.Length < 3 || line[0] == '#' || line[1] != '.' || eq < 0) continue;
                if (!pState.ContainsKey(line[0])) pState[line[0]] = new Dictionary<string, string>();
                pState[line[0]][line.Substring(2, eq - 2)] = line.Substring(eq + 1);
            }
        }
    }
}
