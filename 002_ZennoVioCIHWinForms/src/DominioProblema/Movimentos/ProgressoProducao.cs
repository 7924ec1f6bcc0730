using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Movimentos
{
    /// <summary>Where an order stands, or which component a posting is for.</summary>
    public class ProgressoProducao
    {
        /// <summary>Steps of the whole order (the progress bar's maximum).</summary>
        public long QuantidadeProcessos { get; set; }
        /// <summary>Steps done; 0 when nothing was started.</summary>
        public long ProgressoAtual { get; set; }
        public EComponenteProgresso EComponente { get; set; }
        /// <summary>1 when finished goods may be posted.</summary>
        public int SaidaPA { get; set; }
        public string CodigoComponente { get; set; }
        public long CodigoComponenteMov { get; set; }
        public string NomeComponente { get; set; }
        public EStatus StatusProgresso { get; set; }
        public ProdutoProgresso Produto { get; set; } = new ProdutoProgresso();
    }

    /// <summary>The product a posting moves, and its quantity when the user may not change it.</summary>
    public class ProdutoProgresso
    {
        public string Codigo { get; set; }
        public decimal Quantidade { get; set; }
    }
}
