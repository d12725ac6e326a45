/*
 * Binds verbasResc. dmDev and procJudTrab read as lists whether they occur once or repeat, and
 * remunOutrEmpr sits one level down in InfoMV.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using QUADARIO.Payroll.eSocial.Import.Util;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    public class VerbasResc
    {
        [JsonConverter(typeof(SingleOrListConverter))]
        public List<DmDev> DmDev { get; set; }
        [JsonConverter(typeof(SingleOrListConverter))]
        public List<ProcJudTrab> ProcJudTrab { get; set; }
        public InfoMV InfoMV { get; set; }
    }
}
