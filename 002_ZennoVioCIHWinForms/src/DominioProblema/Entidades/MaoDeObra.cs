/*
 * Holds an operator's labour at one component of a work centre, and the operator register itself.
 * MaoDeObra keeps the component's type, code and name so that ToString can render it as a combo
 * item. Operador carries the hourly cost and an active flag.
 */
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    public class MaoDeObra : IMaoDeObra
    {
        public long Codigo { get; set; }
        public long CodigoOperador { get; set; }
        public string NomeOperador { get; set; }
        public decimal CustoHora { get; set; }
        public decimal CustoMaoDeObra { get; set; }
        public string HorasTrabalhadas { get; set; }
        public ETipoComponente TipoComponente { get; set; }
        public long CodigoComponente { get; set; }
        public long CodigoCompMov { get; set; }
        public string NomeComponente { get; set; }

        /// <summary>The item text of the component combos.</summary>
        public override string ToString()
        {
            // Any type other than the two named ones reads "Máquina". For example, station 5 named
            // "Solda" gives "Estação Trabalho | 5 - Solda".
            string tipo = TipoComponente == ETipoComponente.CENTRO_TRABALHO ? "Centro Trabalho" : TipoComponente == ETipoComponente.ESTACAO_TRABALHO ? "Estação Trabalho" : "Máquina";
            return tipo + " | " + CodigoComponente + " - " + NomeComponente;
        }
    }

    public class Operador
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>Cost of one hour of this operator.</summary>
        public decimal CustoOperacional { get; set; }
        public bool Ativo { get; set; }
    }
}
