using System;

namespace ZennoVio.DominioProblema.Movimentos
{
    /// <summary>One finished-goods output posting of an order.</summary>
    public class DtoDadosSaidaPA
    {
        public string NumeroApontamento { get; set; }
        public DateTime DataApontamento { get; set; }
        public TimeSpan HoraApontamento { get; set; }
        public string CodigoProduto { get; set; }
        public string NomeProduto { get; set; }
        public string UnidadeSaida { get; set; }
        public decimal QuantidadeApontamento { get; set; }
        public string NumeroLoteRastreabilidade { get; set; }
        public decimal PesoLiquido { get; set; }
    }

    /// <summary>When an order started and concluded, and how long it took and stood paused.</summary>
    public class DtoDadosConclusaoOP
    {
        public bool Iniciada { get; set; }
        public DateTime DataInicio { get; set; }
        public TimeSpan HoraInicio { get; set; }
        public bool Concluida { get; set; }
        public DateTime DataConclusao { get; set; }
        public TimeSpan HoraConclusao { get; set; }
        public TimeSpan TempoGasto { get; set; }
        public TimeSpan TempoPausa { get; set; }
    }

    /// <summary>The fields of a finished-goods traceability label.</summary>
    public class DtoEtiquetaProdutoAcabado
    {
        public string CodBarras { get; set; }
        public string Descricao { get; set; }
        public string Marca { get; set; }
        public decimal Quantidade { get; set; }
        public decimal PesoBruto { get; set; }
        public decimal PesoLiquido { get; set; }
        public string IdRastreabilidade { get; set; }
        public string NumeroLote { get; set; }
        public DateTime DataEmissao { get; set; }
    }

    /// <summary>A control of one of an order's components, as the opening posting lists it.</summary>
    public class ControleApontamento
    {
        public long CodigoComponenteMov { get; set; }
        public string Componente { get; set; }
        public long CodigoTipoControle { get; set; }
        public string Nome { get; set; }
        public bool Apontado { get; set; }
    }
}
