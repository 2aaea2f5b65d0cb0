/*
 * Builds the metrology screens on top of MetroForm: each form gathers text lines or a panel and
 * passes them to SetContent under a resource title. MetroMenuForm is the entry point, a grid of
 * four buttons whose handlers open the firmware info, the seal data, the event log and the MPP
 * records. The records button calls MPP.ShowAll, which reads the day files itself and builds
 * MppRecordsForm from the lines it produces. EventLoggerForm reads ConfigurationLogger's file
 * directly and keeps only the metrological rows.
 */
using System.Collections.Generic;
using System.IO;
using PluginCbMpp.Graphic.MetroInfo;
using PluginCbMpp.LanguageResources;
using ScaleDefinition;

namespace PluginCbMpp.Graphic
{
    /// <summary>
    /// Metrology info: the firmware of the internal scales.
    /// </summary>
    internal class MetroInfoForm : MetroForm
    {
        private FirmwarePanel pFirmware = new FirmwarePanel();

        public void Init()
        {
            // The panel is filled with its data before SetContent places it.
            pFirmware.Init();
            SetContent(Resource.str_MetroInfo, pFirmware);
        }
    }

    /// <summary>
    /// The legal (seal) data of the instrument and of each scale.
    /// </summary>
    internal class LawForm : MetroForm
    {
        public void Init()
        {
            List<string> lines = new List<string>();
            // These properties query the scale board every time Init runs; SerialNumber throws
            // MPPException when the board answers with its error reply.
            lines.Add(string.Format(Resource.str_LegalInstrument, MPP.MPP.IsLegalInstrument ? Resource.str_Yes : Resource.str_No));
            lines.Add(string.Format(Resource.str_LawNTEP, MPP.MPP.IsLawNTEP ? Resource.str_Yes : Resource.str_No));
            lines.Add(string.Format(Resource.str_SerialNumber, MPP.MPP.SerialNumber));
            lines.Add(string.Format(Resource.str_Software, MPP.VersionManager.SoftwareInfo));
            // One seal line per configured scale: its name, maximum load, main unit with padding
            // trimmed, and division.
            foreach (CbScaleCommunication.Scale s in ScaleManager.Instance.ScaleListByName.Values)
                lines.Add(string.Format(Resource.str_ScaleLaw, s.InstanceName, s.PARAM_MAX, s.PARAM_UNITM.Trim(), s.PARAM_DD));
            SetContent(Resource.str_Seal, NewList(lines));
        }
    }

    /// <summary>
    /// The metrological entries of the configuration log.
    /// </summary>
    internal class EventLoggerForm : MetroForm
    {
        public EventLoggerForm()
        {
            List<string> lines = new List<string>();
            // A missing log file gives an empty list instead of an exception. Only metrological
            // rows start with the tag, because ConfigurationLogger writes it first in the row
            // header; the tag is cut off and the rest trimmed for display.
            if (File.Exists(MetroLog.ConfigurationLogger.LogFile))
                foreach (string line in File.ReadAllLines(MetroLog.ConfigurationLogger.LogFile))
                    if (line.StartsWith(MetroLog.ConfigurationLogger.TagMetro)) lines.Add(line.Substring(MetroLog.ConfigurationLogger.TagMetro.Length).Trim());
            SetContent(Resource.str_EventLog, NewList(lines));
        }
    }

    /// <summary>
    /// The records of the MPP memory, one line each.
    /// </summary>
    internal class MppRecordsForm : MetroForm
    {
        public MppRecordsForm(List<string> lines)
        {
            // The lines come already formatted from MPP.ShowAll; this form only lists them.
            SetContent(Resource.str_MppRecords, NewList(lines));
        }
    }

    /// <summary>
    /// Menu of the metrology screens.
    /// </summary>
    internal class MetroMenuForm : MetroForm
    {
        public MetroMenuForm()
        {
            Renvaren.UIElements.UIUniformGrid menu = new Renvaren.UIElements.UIUniformGrid();
            menu.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 0, 0, 0, 0, 0, 0);
            // Four rows hold the four buttons added below.
            menu.Rows = 4;
            menu.Children.Add(button(Resource.str_MetroInfo, delegate { MPP.GraphicCommand.ShowMetroInfo(); }));
            menu.Children.Add(button(Resource.str_Seal, delegate { MPP.GraphicCommand.ShowSeal(); }));
            menu.Children.Add(button(Resource.str_EventLog, delegate { MPP.GraphicCommand.ShowEventLogger(); }));
            // Unlike the other three buttons, this one goes to MPP.ShowAll, which opens its own
            // dialog.
            menu.Children.Add(button(Resource.str_MppRecords, delegate { MPP.MPP.ShowAll(); }));
            SetContent(Resource.str_MetroMenu, menu);
        }

        /// <summary>
        /// Gives every menu button the same look and stretch layout, then attaches the given click
        /// handler.
        /// </summary>
        private static Renvaren.UIElements.UIButton button(string text, Renvaren.UIElements.UIMouseEventHandler click)
        {
            Renvaren.UIElements.UIButton b = new Renvaren.UIElements.UIButton();
            b.BackgroundGradient = new Renvaren.Drawing.GradientColor(System.Drawing.Color.Aqua, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.Color.Snow, 50, 50, Renvaren.Drawing.FillDirection.Vertical);
            b.BorderThickness = 0;
            b.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            b.Layout = new Renvaren.UIElements.ElementLayout(Renvaren.UIElements.HAlignment.Stretch, Renvaren.UIElements.VAlignment.Stretch, 5, 5, 5, 5, 0, 0);
            b.RoundedCornerRadius = 10;
            b.Text = text;
            b.Click += click;
            return b;
        }
    }
}
