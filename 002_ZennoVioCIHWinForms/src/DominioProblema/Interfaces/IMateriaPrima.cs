/*
 * Contracts for the components of a work centre. Each one extends IComponenteComControles, and the
 * entity classes implement them. FachadaOrdemProducao reaches the components only through these
 * members when it rewrites their movement codes, so the movement-code properties here are the ones
 * that numbering relies on. Materials and products are keyed by text codes, scrap and labour by
 * long codes.
 */
using SabreSuite.SabreAutomacao.PrototipoCriador.Interfaces.DominioProblema;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Interfaces
{
    public interface IMateriaPrima : IComponenteComControles
    {
        string Codigo { get; set; }
        string Nome { get; set; }
        IUnidadeMedida UnidadeProducao { get; set; }
        decimal Quantidade { get; set; }
        decimal CustoUnitario { get; set; }
        decimal CustoTotal { get; set; }
        /// <summary>"Estação Trabalho" or "Máquina" when the material is used at one station or machine.</summary>
        string TipoComponenteVinculo { get; set; }
        /// <summary>Register code of that station or machine.</summary>
        long CodigoVinculoComponente { get; set; }
        /// <summary>
        /// The material's movement code. It is zero until Salvar assigns the next number above
        /// every code in use across all orders.
        /// </summary>
        long CodigoMPMov { get; set; }
        EStatus Status { get; set; }
    }

    public interface IProdutoAcabado : IComponenteComControles
    {
        string Codigo { get; set; }
        string Nome { get; set; }
        IUnidadeMedida UnidadeProducao { get; set; }
        decimal Quantidade { get; set; }
        bool UtilizarCustoMedio { get; set; }
        decimal CustoUnitario { get; set; }
        decimal CustoMedioUnitario { get; set; }
        decimal CustoTotal { get; set; }
        decimal LoteMinimo { get; set; }
        /// <summary>
        /// Movement code, rewritten by FachadaOrdemProducao.Visitar. A zero value is replaced when
        /// the order is saved.
        /// </summary>
        long CodigoNoMovimento { get; set; }
        EStatus Status { get; set; }
    }

    public interface IRefugo : IComponenteComControles
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        IUnidadeMedida Unidade { get; set; }
        decimal Quantidade { get; set; }
        decimal Percentual { get; set; }
        decimal CustoUnitario { get; set; }
        decimal CustoTotal { get; set; }
        /// <summary>
        /// Movement code, numbered the same way as the other components.
        /// </summary>
        long CodigoNoMovimento { get; set; }
        EStatus Status { get; set; }
    }

    /// <summary>An operator's hours at one component (centre, station or machine) of a work centre.</summary>
    public interface IMaoDeObra
    {
        /// <summary>
        /// Serves as the labour entry's movement code: Visitar rewrites it, and Salvar replaces a
        /// zero value with a fresh number.
        /// </summary>
        long Codigo { get; set; }
        long CodigoOperador { get; set; }
        string NomeOperador { get; set; }
        decimal CustoHora { get; set; }
        decimal CustoMaoDeObra { get; set; }
        /// <summary>
        /// Kept as text, not as a number.
        /// </summary>
        string HorasTrabalhadas { get; set; }
        ETipoComponente TipoComponente { get; set; }
        long CodigoComponente { get; set; }
        /// <summary>CodigoNoMovimento of that component.</summary>
        long CodigoCompMov { get; set; }
        string NomeComponente { get; set; }
    }
}
