using System.Collections.Generic;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>
    /// How a finished product is made: its plan, with what each work centre consumes, loses and
    /// employs, and the similar products made the same way. Stored whole, as one record.
    /// </summary>
    public class EngenhariaProduto
    {
        public long Codigo { get; set; }
        public ProdutoAcabado ProdutoAcabado { get; set; } = new ProdutoAcabado();
        public IPlanoProducao Plano { get; set; } = new PlanoProducao();
        public List<ProdutoAcabado> ProdutoSimilares { get; set; } = new List<ProdutoAcabado>();
        public decimal LoteMinimo { get; set; }
        public decimal QuantidadePorCarga { get; set; }
        /// <summary>Production time, "HHHH:mm:ss".</summary>
        public string TempoProducao { get; set; }
        /// <summary>1 for the product's standard engineering.</summary>
        public int EngenhariaPadrao { get; set; }
        public bool ProducaoSequenciada { get; set; }
        public decimal CustoProducao { get; set; }
        public decimal CustoPorProduto { get; set; }

        /// <summary>The name the lookups list: the finished product's.</summary>
        public string Nome
        {
            get { return ProdutoAcabado.Nome; }
        }
    }

    /// <summary>A control type (Tipo de Controle register) attached to a component.</summary>
    public class ControleComponente
    {
        public long CodigoTipoControle { get; set; }
        public string NomeTipoControle { get; set; }
        /// <summary>Must be posted before production of an order starts.</summary>
        public bool ObrigatorioInicio { get; set; }
        /// <summary>Set by the production order once the control has been posted.</summary>
        public bool Apontado { get; set; }
    }
}
