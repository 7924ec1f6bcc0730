using System;
using System.Collections.Generic;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Movimentos
{
    /// <summary>
    /// A production order. It keeps its own copy of the engineering's plan (work centres with their
    /// stations, machines, items, labour and controls), so later changes to the engineering do not
    /// reach it.
    /// </summary>
    public class OrdemProducao
    {
        public long Codigo { get; set; }
        public string Numero { get; set; } = "";
        public long CodigoVinculoEngenharia { get; set; }
        public long CodigoVinculoLote { get; set; }
        public IPlanoProducao Plano { get; set; } = new PlanoProducao();
        public ProdutoAcabado ProdutoAcabado { get; set; } = new ProdutoAcabado();
        public List<ProdutoAcabado> ProdutoSimilar { get; set; } = new List<ProdutoAcabado>();
        /// <summary>Number of loads.</summary>
        public decimal Quantidade { get; set; }
        public decimal QuantidadePorCarga { get; set; }
        public decimal QuantidadeTotal { get; set; }
        public bool ProducaoSequenciada { get; set; }
        public DateTime DataCriacao { get; set; } = DateTime.Today;
        public DateTime DataEntrega { get; set; } = DateTime.Today;
        public EStatus Status { get; set; } = EStatus.AGUARDANDO_INICIO;
        /// <summary>Actual against planned, per component, as of the last cost update.</summary>
        public List<ICustoProducao> CustosProducao { get; set; } = new List<ICustoProducao>();
        public decimal CustoPorUnidade { get; set; }
        public decimal QuantidadeTotalProduzida { get; set; }
    }
}
