using System;
using System.Linq;
using CytaVik.QuataBex;
using CytaVik.Toolkit.PartProgram;
using Xunit;
using Xunit.Abstractions;

namespace CytaVik.Tests.Plugin
{
    public class U2ScratchTests
    {
        private readonly ITestOutputHelper m_Out;
        public U2ScratchTests(ITestOutputHelper o) { m_Out = o; }

        [Fact]
        public void U2Pages()
        {
            var settings = new XmlDialogSettings();
            settings.SetDefaults();
            var lines = new System.Collections.Generic.List<string>();
            foreach (var code in "RALBERO ZENLANOR VWBA VWBD VWBH VWBK VWBF VWBM VWBN VWBP VWCA VWCB VWCD VWDG VWEG VWEI VWGA VWGD VWHA VWHD VWIG VWLE VWLA VWLB VWLC VWLD VWLF VWLG PerimeterPoint ExtendedEdgePoint VWMA VWMB VWMC VWMD VWNA VWOA VWCK VWEK VWGK VWHK VWDL".Split(' '))
            {
                var manager = new HostCommandManager();
                var cmd = new ValviviaCommand(Guid.NewGuid(), manager, "F1");
                manager.PartProgram.Add(cmd);
                try
                {
                    cmd.VWMP = code;
                    cmd.VWDialog = new VWDialog(cmd, settings);
                    cmd.VWDialog.CreatePages();
                    lines.Add(code + ": " + string.Join(" ", cmd.VWDialog.Pages.Select(p => p.GetType().Name.Replace("ViewModel_", ""))));
                }
                catch (Exception e)
                {
                    var ie = e; while (ie.InnerException != null) ie = ie.InnerException;
                    lines.Add(code + ": EXC " + ie.GetType().Name + " " + ie.Message.Split('\n')[0] + " | " + string.Join(" ", cmd.VWDialog?.Pages.Select(p => p.GetType().Name) ?? new string[0]));
                }
            }
            System.IO.File.WriteAllLines("/tmp/u2/pages.txt", lines);
        }
    }
}
