using System.Collections.Generic;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class VerbasResc
    {
        public List<DmDev> DmDev { get; set; }
        public List<ProcJudTrab> ProcJudTrab { get; set; }
        public InfoMV InfoMV { get; set; }
    }
}
