using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    /// <summary>A maintenance order: its stages run in list order.</summary>
    public class OrdemManutencao
    {
        public long Codigo { get; set; }
        public string Numero { get; set; }
        public List<EtapaManutencao> Etapas { get; set; } = new List<EtapaManutencao>();
    }

    /// <summary>One stage of a maintenance order: a maintenance step or the consumption of a product.</summary>
    public class EtapaManutencao
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        public EComponenteManutencao EComponente { get; set; }
        public EStatus Status { get; set; }
        /// <summary>The product a consumption stage takes; null for a maintenance step.</summary>
        public ProdutoConsumo Produto { get; set; }
    }

    /// <summary>The product of a consumption, with the traceability ids (lots) it is taken from.</summary>
    public class ProdutoConsumo
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
        public List<string> Rastreabilidades { get; set; } = new List<string>();
    }

    /// <summary>Where a maintenance order stands: its first stage not yet concluded.</summary>
    public class ProgressoManutencao
    {
        public long CodigoOrdemManutencao { get; set; }
        public EComponenteManutencao EComponente { get; set; }
        public EStatus StatusProgresso { get; set; }
        /// <summary>The stage's product; Codigo stays null when the stage consumes none.</summary>
        public ProdutoConsumo Produto { get; set; } = new ProdutoConsumo();
        /// <summary>Code of the current stage.</summary>
        public long CodigoComponente { get; set; }
    }
}
