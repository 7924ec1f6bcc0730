using System;
using ForcaDeVendas.DominioProblema.Enumeradores;
using ForcaDeVendas.DominioProblema.Mobilidade;

namespace ForcaDeVendas.DominioProblema
{
    /// <summary>A visit to a client; stored as kind "AgendaVisita".</summary>
    public class AgendaVisita
    {
        public long Codigo { get; set; }
        public ClienteMbl Cliente { get; set; } = new ClienteMbl();
        public string Descricao { get; set; }
        public string Observacoes { get; set; }
        /// <summary>As the device sends them (text); parsed into the two dates below.</summary>
        public string DataHoraAgendada { get; set; }
        public string DataHoraVisita { get; set; }
        public DateTime _dataHoraAgendada { get; set; }
        public DateTime _dataHoraVisita { get; set; }
        public ESituacaoIntegracao SituacaoIntegracao { get; set; }
    }
}
