using System;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    /// <summary>A posting on a maintenance order.</summary>
    public class ApontamentoOM
    {
        public long Codigo { get; set; }
        public string Numero { get; set; }
        public DateTime DataCriacao { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        /// <summary>Code of the maintenance order.</summary>
        public long OrdemProducao { get; set; }
        public long Responsavel { get; set; }
        public string Observacao { get; set; }
        /// <summary>The posted status as an EStatus value.</summary>
        public int Status { get; set; }
        public ETipoApontamento TipoApontamento { get; set; }
        public ApontamentoManutencao ApontamentoManutencao { get; set; }
        public ApontamentoProdutoConsumo ApontamentoProdutoConsumo { get; set; }
    }

    public class ApontamentoManutencao
    {
        public EStatus Status { get; set; }
    }

    public class ApontamentoProdutoConsumo
    {
        public ProdutoConsumo Produto { get; set; } = new ProdutoConsumo();
        public double Quantidade { get; set; }
        public EStatus Status { get; set; }
        public long CodigoUnidade { get; set; }
        /// <summary>Code of the consumption stage the posting is for.</summary>
        public long CodigoVinculoConsumo { get; set; }
    }
}
