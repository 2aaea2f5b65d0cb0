using System;
using System.Collections.Generic;
using System.ComponentModel;
using ScaleDefinition;

namespace CbScaleCommunication
{
    /// <summary>
    /// One configured scale of the scale service. Every value is read from and written to the
    /// service, so bound screens always show the device's settings.
    /// </summary>
    public class Scale : INotifyPropertyChanged
    {
        private LocalCommunication pComm;

        private char pInstance;

        private List<string> pCellsWeight = new List<string>();

        private List<string> pCellsInternalCount = new List<string>();

        private List<CellStatusWord8> pCellStatus = new List<CellStatusWord8>();

        public event PropertyChangedEventHandler PropertyChanged;

        public Scale(char instance, LocalCommunication comm)
        {
            pInstance = instance;
            pComm = comm;
        }

        public string InstanceName { get { return GetValue("NAME"); } }

        public string Firmware { get { return GetValue("FIRMWARE"); } }

        public ScaleType Type { get { return (ScaleType)Enum.Parse(typeof(ScaleType), GetValue("TYPE")); } }

        public bool IsDigital { get { return GetValue("DIGITAL") == "1"; } }

        /// <summary>
        /// True for the scales of the terminal's own weighing board (shown in the firmware list).
        /// </summary>
        public bool IsInternal { get { return GetValue("INTERNAL") == "1"; } }

        public string SumSetting { get { return GetValue("SUMSETTING"); } set { SetValue("SUMSETTING", value, "SumSetting"); } }

        public string PARAM_DD { get { return GetValue("DD"); } set { SetValue("DD", value, "PARAM_DD"); } }

        public string PARAM_UNITM { get { return GetValue("UNITM"); } set { SetValue("UNITM", value, "PARAM_UNITM"); } }

        public string PARAM_MAX { get { return GetValue("MAX"); } set { SetValue("MAX", value, "PARAM_MAX"); } }

        public string PARAM_DISTARA { get { return GetValue("PARAM_DISTARA"); } set { SetValue("PARAM_DISTARA", value, "PARAM_DISTARA"); } }

        public bool PARAM_TBLOC_BOOL { get { return GetValue("PARAM_TBLOC") == "1"; } set { SetValue("PARAM_TBLOC", value ? "1" : "0", "PARAM_TBLOC_BOOL"); } }

        public string PARAM_PORT { get { return GetValue("PARAM_PORT"); } set { SetValue("PARAM_PORT", value, "PARAM_PORT"); } }

        public string PARAM_DDSTAB { get { return GetValue("PARAM_DDSTAB"); } set { SetValue("PARAM_DDSTAB", value, "PARAM_DDSTAB"); } }

        public string PARAM_NCSTAB { get { return GetValue("PARAM_NCSTAB"); } set { SetValue("PARAM_NCSTAB", value, "PARAM_NCSTAB"); } }

        public string PARAM_FILTRD { get { return GetValue("PARAM_FILTRD"); } set { SetValue("PARAM_FILTRD", value, "PARAM_FILTRD"); } }

        public string PARAM_FILT_SOM { get { return GetValue("PARAM_FILT_SOM"); } set { SetValue("PARAM_FILT_SOM", value, "PARAM_FILT_SOM"); } }

        public string PARAM_FILT_MON { get { return GetValue("PARAM_FILT_MON"); } set { SetValue("PARAM_FILT_MON", value, "PARAM_FILT_MON"); } }

        public string PARAM_FILT_FIR { get { return GetValue("PARAM_FILT_FIR"); } set { SetValue("PARAM_FILT_FIR", value, "PARAM_FILT_FIR"); } }

        public bool PARAM_F_HIMON_BOOL { get { return GetValue("PARAM_F_HIMON") == "1"; } set { SetValue("PARAM_F_HIMON", value ? "1" : "0", "PARAM_F_HIMON_BOOL"); } }

        public string PARAM_TARAIMP { get { return GetValue("PARAM_TARAIMP"); } set { SetValue("PARAM_TARAIMP", value, "PARAM_TARAIMP"); } }

        public int CellsNo { get { return int.Parse(GetValue("CELLS")); } }

        public IDCellStatus Cell1Diagnostics { get { return cell(1); } }

        public IDCellStatus Cell2Diagnostics { get { return cell(2); } }

        public IDCellStatus Cell3Diagnostics { get { return cell(3); } }

        public IDCellStatus Cell4Diagnostics { get { return cell(4); } }

        public IDCellStatus Cell5Diagnostics { get { return cell(5); } }

        public IDCellStatus Cell6Diagnostics { get { return cell(6); } }

        public IDCellStatus Cell7Diagnostics { get { return cell(7); } }

        public IDCellStatus Cell8Diagnostics { get { return cell(8); } }

        public IDCellStatus Cell9Diagnostics { get { return cell(9); } }

        public IDCellStatus Cell10Diagnostics { get { return cell(10); } }

        public IDCellStatus Cell11Diagnostics { get { return cell(11); } }

        public IDCellStatus Cell12Diagnostics { get { return cell(12); } }

        /// <summary>
        /// The same list instance is refilled from the device on every read.
        /// </summary>
        public List<string> CellsWeight { get { return readList("CELLW", pCellsWeight); } }

        public List<string> CellsInternalCount { get { return readList("CELLC", pCellsInternalCount); } }

        public List<CellStatusWord8> CellStatus
        {
            get
            {
                pCellStatus.Clear();
                foreach (string s in readList("CELLST", new List<string>()))
                    pCellStatus.Add(new CellStatusWord8(byte.Parse(s)));
                return pCellStatus;
            }
        }

        public string GetValue(string varName)
        {
            return pComm.Get(pInstance, varName);
        }

        public bool Execute(string command, string value)
        {
            return pComm.Execute(pInstance, command, value);
        }

        public void SetValue(string varName, string value)
        {
            if (!pComm.Set(pInstance, varName, value)) throw new MPP.SetFailureException();
        }

        private void SetValue(string varName, string value, string propertyName)
        {
            SetValue(varName, value);
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private List<string> readList(string varName, List<string> list)
        {
            list.Clear();
            string value = GetValue(varName);
            if (value != LocalCommunication.ERROR_REPLY && value.Length > 0) list.AddRange(value.Split(';'));
            return list;
        }

        private IDCellStatus cell(int number)
        {
            return new DCellStatus(number, CellsWeight[number - 1], CellsInternalCount[number - 1], CellStatus[number - 1]);
        }
    }

    internal class DCellStatus : IDCellStatus
    {
        public int Number { get; private set; }

        public string Weight { get; private set; }

        public string InternalCount { get; private set; }

        public CellStatusWord8 Status { get; private set; }

        public DCellStatus(int number, string weight, string internalCount, CellStatusWord8 status)
        {
            Number = number;
            Weight = weight;
            InternalCount = internalCount;
            Status = status;
        }
    }
}
