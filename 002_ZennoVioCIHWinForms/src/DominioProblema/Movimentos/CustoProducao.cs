namespace ZennoVio.DominioProblema.Movimentos
{
    /// <summary>One component's actual cost and quantity against the planned ones.</summary>
    public interface ICustoProducao
    {
        string Componente { get; set; }
        string CodigoComponente { get; set; }
        string NomeComponente { get; set; }
        /// <summary>Posted quantity (hours for work centres, stations, machines and labour).</summary>
        decimal Quantidade { get; set; }
        /// <summary>Part of Quantidade posted while the order was paused.</summary>
        decimal QuantidadePausa { get; set; }
        decimal Custo { get; set; }
        decimal QuantidadePrevista { get; set; }
        decimal CustoPrevisto { get; set; }
    }

    public class CustoProducao : ICustoProducao
    {
        public string Componente { get; set; }
        public string CodigoComponente { get; set; }
        public string NomeComponente { get; set; }
        public decimal Quantidade { get; set; }
        public decimal QuantidadePausa { get; set; }
        public decimal Custo { get; set; }
        public decimal QuantidadePrevista { get; set; }
        public decimal CustoPrevisto { get; set; }
    }
}
