using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Entidades
{
    /// <summary>A search of one kind of record: the field ("Código" or the name), how it is compared and the value sought.</summary>
    public class FiltrosConsulta
    {
        public EConsultaIndustria eConsulta { get; set; }
        public string Campo { get; set; }
        public ECriterioConsulta Criterio { get; set; }
        public ETipoDeDado TipoDeDado { get; set; }
        public string Condicao { get; set; }
    }

    /// <summary>One record found by a search.</summary>
    public class RetornoConsulta
    {
        public string Codigo { get; set; }
        public string Nome { get; set; }
    }
}
