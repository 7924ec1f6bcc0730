using System;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    /// <summary>
    /// One posting on a production order: its start, a component's time or quantity, a
    /// finished-goods output, a pause or resume, or its conclusion.
    /// </summary>
    public class ApontamentoProducao
    {
        public long Codigo { get; set; }
        /// <summary>"order code/sequence", e.g. "12/3".</summary>
        public string Numero { get; set; }
        public long CodigoOrdemProducao { get; set; }
        public ETipoApontamento TipoApontamento { get; set; }
        public EComponenteProgresso EComponente { get; set; }
        public string CodigoComponente { get; set; }
        public long CodigoComponenteMov { get; set; }
        public string NomeComponente { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public long Responsavel { get; set; }
        public string Observacao { get; set; }
        /// <summary>The status the posting gives its component (the order's for start, pause, resume and conclusion).</summary>
        public EStatus Status { get; set; }
        public string CodigoProduto { get; set; }
        public string NomeProduto { get; set; }
        public string Unidade { get; set; }
        public decimal Quantidade { get; set; }
        /// <summary>Worked time "HHHH:mm:ss" of a work centre, station or machine.</summary>
        public string Tempo { get; set; }
        public string NumeroLote { get; set; }
        public decimal PesoBruto { get; set; }
        public decimal PesoLiquido { get; set; }

        public DateTime Momento()
        {
            return DataApontamento.Date + HoraApontamento;
        }
    }
}
