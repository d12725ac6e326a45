using System;
using QUADARIO.Payroll.eSocial.Import.Enums;

namespace QUADARIO.Payroll.eSocial.Import.Xml.Entities
{
    /// <summary>
    /// What the service reads of one event; EsocialRoot stays null until RunProcess deserializes
    /// the XML.
    /// </summary>
    public class EventoEsocialEntity
    {
        public EventoEsocialEntity(string xml)
        {
            Xml = xml;
        }

        public string Xml { get; set; }
        public VersaoEsocial Versao { get; set; }
        public TypeEvent Evento { get; set; }
        public DateTime DataEvento { get; set; }
        public ESocialRoot EsocialRoot { get; set; }
    }
}
