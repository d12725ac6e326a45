/*
 * Turns one Base64-encoded eSocial XML event into typed entities and answers questions about it.
 * The constructor decodes the text. RunProcess then loads it into Document, converts it through
 * JSON into an ESocialRoot tree, and derives the version, the event type and the event date from
 * that tree. GetEsocial, GetIdEvent and the GetSize methods all read that tree, so they need
 * RunProcess to have run first. Each GetSize method returns how many items a repeating group
 * holds; an index array selects the parent entries of nested groups.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Xml;
using QUADARIO.Payroll.eSocial.Import.Enums;
using QUADARIO.Payroll.eSocial.Import.Util;
using QUADARIO.Payroll.eSocial.Import.Xml.Entities;

namespace QUADARIO.Payroll.eSocial.Import.Xml
{
    /// <summary>
    /// OptIn means only members marked JsonProperty are serialized, so of the members declared here
    /// only EventoEsocial is written out; the raw strings and the XmlDocument are left out.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    class EventoEsocialService
    {
        #region SET INDEXADOR

        /// <summary>
        /// Counts dependents and contract observations of an admission event. Substituted CPFs and
        /// any other field give 0, and indexador is not read.
        /// </summary>
        internal int GetSizeEvtAdmissao(FieldsEmployee evtAdmissao, int[] indexador = null)
        {
            int size = 0;

            EvtAdmissao ea = GetEsocial().EvtAdmissao;

            switch (evtAdmissao)
            {
                case FieldsEmployee.TRABALHADOR_DEPENDENTES:
                    // The version switch has only a default branch, so every version takes the
                    // same path; a null anywhere in the chain falls back to 0.
                    switch (this.EventoEsocial.Versao)
                    {
                        default:
                            return ea?.Trabalhador?.Dependente?.Count ?? size;
                    }
                    break;
                case FieldsEmployee.TRABALHADOR_CPF_SUBSTITUIDOS:
                    switch (this.EventoEsocial.Versao)
                    {
                        default:
                            break;
                    }
                    break;
                case FieldsEmployee.TRABALHADOR_OBSERVACAO:
                    switch (this.EventoEsocial.Versao)
                    {
                        default:
                            return ea?.Vinculo?.InfoContrato?.Observacoes?.Count ?? size;
                    }
                    break;
                default:
                    break;
            }

            return size;
        }

        /// <summary>
        /// Only the dependents field is counted for a registration change; every other field gives
        /// 0.
        /// </summary>
        internal int GetSizeEvtCadastral(FieldsEmployee evtCadastral, int[] indexador = null)
        {
            int size = 0;

            EvtAltCadastral ea = GetEsocial().EvtAltCadastral;

            switch (evtCadastral)
            {
                case FieldsEmployee.TRABALHADOR_DEPENDENTES:
                    switch (GetVersionEvent())
                    {
                        default:
                            return ea?.Alteracao?.DadosTrabalhador?.Dependente?.Count ?? size;
                    }
                    break;
                default:
                    break;
            }

            return size;
        }
        /// <summary>
        /// Counts observations or training entries under InfoContrato of a contract change; other
        /// fields give 0.
        /// </summary>
        internal int GetSizeEvtContratual(FieldsEmployee evtContratual, int[] indexador = null)
        {
            int size = 0;

            EvtAltContratual altContr = GetEsocial().EvtAltContratual;

            switch (evtContratual)
            {
                case FieldsEmployee.OBSERVACOES:
                    switch (GetVersionEvent())
                    {
                        default:
                            return altContr?.AltContratual?.InfoContrato?.Observacoes?.Count ?? size;
                    }
                    break;
                case FieldsEmployee.TREINAMENTOS_CAPACITACOES:
                    switch (GetVersionEvent())
                    {
                        default:
                            return altContr?.AltContratual?.InfoContrato?.TreiCap?.Count ?? size;
                    }
                    break;
                default:
                    break;
            }

            return size;
        }

        /// <summary>
        /// Only dependents are counted for a TSV start event; other fields give 0.
        /// </summary>
        internal int GetSizeTsvInicio(FieldsEmployee evtTsvInicio, int[] indexador = null)
        {
            int size = 0;

            EvtTSVInicio tsvinicio = GetEsocial().EvtTSVInicio;

            switch (evtTsvInicio)
            {
                case FieldsEmployee.TRABALHADOR_DEPENDENTES:
                    switch (GetVersionEvent())
                    {
                        default:
                            return tsvinicio?.Trabalhador?.Dependente?.Count ?? size;
                    }
                    break;

                default:
                    break;
            }

            return size;
        }

        /// <summary>
        /// Returns 0 for every field, whatever the event holds.
        /// </summary>
        internal int GetSizeTsvContratual(FieldsEmployee evtTSVAltContr, int[] indexador = null)
        {
            int size = 0;

            EvtTSVAltContr altContr = GetEsocial().EvtTSVAltContr;

            switch (evtTSVAltContr)
            {
                default:
                    break;
            }

            return size;
        }
        /// <summary>
        /// Counts the repeating groups of a TSV termination. The nested cases need indexador to
        /// choose parent entries: index 0 chooses the DmDev entry and index 1 the IdeEstabLot entry
        /// inside it.
        /// </summary>
        internal int GetSizeTsvTermino(FieldsEmployee evtTSVTermino, int[] indexador = null)
        {
            int size = 0;
            EvtTSVTermino tsvTermino = GetEsocial().EvtTSVTermino;

            switch (evtTSVTermino)
            {
                case FieldsEmployee.DEMONSTRATIVO_VALORES_DEVIDO:
                    switch (GetVersionEvent())
                    {
                        default:
                            return tsvTermino?.InfoTSVTermino?.VerbasResc?.DmDev?.Count ?? size;
                    }
                    break;

                case FieldsEmployee.DEMONSTRATIVO_INFORRA_ADVOGADOS:
                    switch (GetVersionEvent())
                    {
                        default:
                            // The null-conditional chain guards only the parents up to VerbasResc.
                            // DmDev itself, indexador and the index range must be valid, or the
                            // indexing throws instead of returning 0.
                            return tsvTermino?.InfoTSVTermino?.VerbasResc?.DmDev[indexador[0]]?.InfoRRA?.IdeAdv?.Count ?? size;
                    }
                    break;
                case FieldsEmployee.DEMONSTRATIVO_ESTAB_LOTE:
                    switch (GetVersionEvent())
                    {
                        default:
                            // IdeEstabLot is read with a plain dot, so it must be present whenever
                            // the chosen DmDev entry is.
                            return tsvTermino?.InfoTSVTermino?.VerbasResc?.DmDev[indexador[0]]?.IdeEstabLot.Count ?? size;
                    }
                    break;
                case FieldsEmployee.DEMONSTRATIVO_DETALHE_VERBAS:
                    switch (GetVersionEvent())
                    {
                        default:
                            // With indexador {1, 0}, this counts DetVerbas in the first
                            // establishment of the second DmDev entry.
                            return tsvTermino?.InfoTSVTermino?.VerbasResc?.DmDev[indexador[0]]?.IdeEstabLot[indexador[1]].DetVerbas?.Count ?? size;

                    }
                    break;
                case FieldsEmployee.PROCESSOS_JURIDICOS:
                    switch (GetVersionEvent())
                    {
                        default:
                            return tsvTermino?.InfoTSVTermino?.VerbasResc?.ProcJudTrab?.Count ?? size;
                    }
                    break;
                case FieldsEmployee.REMUNERACAO_OUTRA_EMPRESA:
                    switch (GetVersionEvent())
                    {
                        default:
                            return tsvTermino?.InfoTSVTermino?.VerbasResc?.InfoMV?.RemunOutrEmpr?.Count ?? size;

                    }
                    break;
                // Every case returns, so an unmatched field ends here with 0 and no statement is
                // needed after the switch.
                default:
                    return size;
            }
        }
        /// <summary>
        /// Checks the event kinds in a fixed order and returns the Id of the first one present, or
        /// an empty string when none is present.
        /// </summary>
        internal string GetIdEvent()
        {
            ESocial esocial = GetEsocial();

            if (esocial.EvtAdmissao != null)
                return esocial.EvtAdmissao.Id;
            else if (esocial.EvtAltCadastral != null)
                return esocial.EvtAltCadastral.Id;
            else if (esocial.EvtAltContratual != null)
                return esocial.EvtAltContratual.Id;
            else if (esocial.EvtTSVInicio != null)
                return esocial.EvtTSVInicio.Id;
            else if (esocial.EvtTSVAltContr != null)
                return esocial.EvtTSVAltContr.Id;
            else if (esocial.EvtTSVTermino != null)
                return esocial.EvtTSVTermino.Id;
            return string.Empty;
        }
        #endregion
        #region  SET/GET

        [JsonProperty]
        public EventoEsocialEntity EventoEsocial { get; set; }
        /// <summary>
        /// Set by the constructor. GetDynamicClass decodes again only if this is still empty.
        /// </summary>
        public string XmlStreamDecode { get; set; }
        public string XmlStreamEncode { get; set; }
        /// <summary>
        /// Empty until GetDynamicClass loads the decoded XML into it.
        /// </summary>
        public XmlDocument Document { get; set; }

        #endregion
        #region VALIDATION

        /// <summary>
        /// Only meaningful after RunProcess, because SetEvt is what sets the event type it checks.
        /// </summary>
        public bool IgnoreEvent
        {
            get
            {
                return IsIgnoreEvent();
            }
        }
        /// <summary>
        /// True when decoding produced no text at all, null or empty.
        /// </summary>
        public bool ErrorDecode
        {
            get
            {
                return string.IsNullOrEmpty(XmlStreamDecode);
            }
        }

        #endregion
        #region CTOR

        /// <summary>
        /// Decoding happens here, but parsing waits for RunProcess. The entity receives the decoded
        /// text, and a fresh empty document is kept for later loading.
        /// </summary>
        public EventoEsocialService(string xml_stream)
        {
            XmlStreamEncode = xml_stream;
            XmlStreamDecode = Utils.Base64Decode(XmlStreamEncode.Trim());
            EventoEsocial = new EventoEsocialEntity(XmlStreamDecode);
            Document = new XmlDocument();
        }
        #endregion
        #region PRIVATE METHODS

        /// <summary>
        /// Parses the decoded XML, converts it to JSON with Newtonsoft, and deserializes that JSON
        /// into ESocialRoot. This is the only place shown that assigns EsocialRoot, on which
        /// GetEsocial relies.
        /// </summary>
        private void GetDynamicClass()
        {
            try
            {
                if (!string.IsNullOrEmpty(XmlStreamEncode.Trim()))
                {
                    if (string.IsNullOrEmpty(XmlStreamDecode))
                        XmlStreamDecode = Utils.Base64Decode(XmlStreamEncode.Trim());

                    Document.LoadXml(XmlStreamDecode.Trim());
                    // Going through JSON means the ESocialRoot classes bind by their JSON property
                    // mappings to the element names that SerializeXmlNode produces.
                    var json = JsonConvert.SerializeXmlNode(Document);
                    ESocialRoot esocialRoot = JsonConvert.DeserializeObject<ESocialRoot>(json);
                    EventoEsocial.EsocialRoot = esocialRoot;
                }
                else
                {
                    // Taken when the trimmed encoded text is empty; RunProcess never calls this
                    // method in that case.
                    XmlStreamDecode = Utils.Base64Decode(XmlStreamEncode.Trim());
                    GetDynamicClass();
                }
            }
            catch (XmlException ex)
            {
                LogService.SetLineLog(ex, LogType.Alert, "Erro Load Xml");
                throw;
            }
            catch (Exception ex)
            {
                LogService.SetLineLog(ex, LogType.Critical, "Erro convertendo Class");
                throw;
            }
        }

        /// <summary>
        /// Takes the last '/'-separated segment of the root namespace as the version. For "a/b/c"
        /// it parses "c", ignoring case.
        /// </summary>
        private void SetVersaoEsocial()
        {
            try
            {
                var arrXmlns = GetEsocial().Xmlns.Split('/');
                var versao = arrXmlns.Last();
                // An unknown segment makes TryParse give the enum's default value without
                // throwing. Only exceptions, such as a null Xmlns, reach the UNQUALIFIED fallback.
                Enum.TryParse(versao, true, out VersaoEsocial versaoEsocial);
                EventoEsocial.Versao = versaoEsocial;
            }
            catch (Exception ex)
            {
                EventoEsocial.Versao = VersaoEsocial.UNQUALIFIED;
                LogService.SetLineLog(ex, LogType.Alert, "Erro definindo versao do eSocial");
            }
        }
        /// <summary>
        /// Picks the last namespace segment that contains "evt" in any case and parses it as the
        /// event type.
        /// </summary>
        private void SetEvt()
        {
            var arrXmlns = GetEsocial().Xmlns.Split('/');
            // Last throws when no segment contains "evt". Nothing here catches that, so it leaves
            // RunProcess.
            var evento = arrXmlns.Where(x => x.ToLower().Contains("evt")).Last();
            // Unlike the version parse, this one is case-sensitive. An unmatched name yields the
            // enum's default value, which IgnoreEvent compares against NotRecognized.
            Enum.TryParse(evento, out TypeEvent typeEvent);
            EventoEsocial.Evento = typeEvent;
        }

        private bool IsIgnoreEvent()
        {
            return EventoEsocial.Evento == TypeEvent.NotRecognized;
        }
        /// <summary>
        /// Every present event overwrites DataEvento, so if several were present the last one
        /// checked, TSV termination, would win. DateTime.Parse uses the current culture and throws
        /// on a null or malformed date.
        /// </summary>
        private void SetDateEvt()
        {
            if (GetEsocial().EvtAdmissao != null)
            {
                EventoEsocial.DataEvento = DateTime.Parse(GetEsocial().EvtAdmissao?.Vinculo?.InfoRegimeTrab?.InfoCeletista?.DtAdm);
            }
            if (GetEsocial().EvtAltCadastral != null)
            {
                EventoEsocial.DataEvento = DateTime.Parse(GetEsocial().EvtAltCadastral?.Alteracao?.DtAlteracao);
            }
            if (GetEsocial().EvtAltContratual != null)
            {
                EventoEsocial.DataEvento = DateTime.Parse(GetEsocial().EvtAltContratual?.AltContratual?.DtAlteracao);
            }
            if (GetEsocial().EvtTSVInicio != null)
            {
                EventoEsocial.DataEvento = DateTime.Parse(GetEsocial().EvtTSVInicio?.InfoTsvInicio?.DtInicio);
            }
            if (GetEsocial().EvtTSVAltContr != null)
            {
                EventoEsocial.DataEvento = DateTime.Parse(GetEsocial().EvtTSVAltContr?.InfoTSVAlteracao?.DtAlteracao);
            }
            if (GetEsocial().EvtTSVTermino != null)
            {
                EventoEsocial.DataEvento = DateTime.Parse(GetEsocial().EvtTSVTermino?.InfoTSVTermino?.DtTerm);
            }
        }
        #endregion
        #region PUBLIC METHODS

        /// <summary>
        /// The order matters: parsing must fill EsocialRoot before the version, type and date steps
        /// read it through GetEsocial. A blank encoded stream skips all four steps.
        /// </summary>
        internal void RunProcess()
        {
            if (!string.IsNullOrEmpty(XmlStreamEncode.Trim()))
            {
                GetDynamicClass();
                SetVersaoEsocial();
                SetEvt();
                SetDateEvt();
            }
        }
        internal DateTime GetDateEvento()
        {
            return EventoEsocial.DataEvento;
        }
        internal TypeEvent GetEvento()
        {
            return EventoEsocial.Evento;
        }
        /// <summary>
        /// Reads the tree that GetDynamicClass assigned, so callers depend on RunProcess having
        /// completed.
        /// </summary>
        internal ESocial GetEsocial()
        {
            return EventoEsocial.EsocialRoot.ESocial;
        }
        internal VersaoEsocial GetVersionEvent()
        {
            return EventoEsocial.Versao;
        }
        #endregion
    }
}
