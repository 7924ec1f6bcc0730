using System.Collections.Generic;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;

namespace ZennoVio.DominioProblema.Interfaces
{
    /// <summary>A production plan: the work centres a product passes through, in order.</summary>
    public interface IPlanoProducao
    {
        long Codigo { get; set; }
        string Nome { get; set; }
        /// <summary>Production time of the whole plan, "HHHH:mm:ss".</summary>
        string Ciclo { get; set; }
        List<ICentroTrabalho> CentrosTrabalho { get; set; }
    }

    /// <summary>A component that can carry controls (TelaManutencaoControles).</summary>
    public interface IComponenteComControles
    {
        List<ControleComponente> Controles { get; set; }
    }

    /// <summary>
    /// A work centre of a plan, with what the engineering or the order puts in it. CodigoNoMovimento
    /// is the code of this centre inside the record that holds it (0 while not stored).
    /// </summary>
    public interface ICentroTrabalho : IComponenteComControles
    {
        long Codigo { get; set; }
        long CodigoNoMovimento { get; set; }
        string Nome { get; set; }
        string TempoProducao { get; set; }
        decimal CustoOperacao { get; set; }
        EStatus Status { get; set; }
        /// <summary>1 when the finished product leaves the plan at this centre.</summary>
        int SaidaPA { get; set; }
        List<IEstacaoTrabalho> EstacoesTrabalho { get; set; }
        List<IMaquina> Maquinas { get; set; }
        List<IMateriaPrima> MateriasPrimas { get; set; }
        List<IProdutoAcabado> ProdutosIntermediarios { get; set; }
        List<IRefugo> Refugos { get; set; }
        List<IMaoDeObra> MaoDeObras { get; set; }
    }

    public interface IEstacaoTrabalho : IComponenteComControles
    {
        EStatus Status { get; set; }
        long Codigo { get; set; }
        long CodigoNoMovimento { get; set; }
        string Nome { get; set; }
        string TempoProducao { get; set; }
        decimal CustoOperacao { get; set; }
    }

    public interface IMaquina : IComponenteComControles
    {
        EStatus Status { get; set; }
        long Codigo { get; set; }
        long CodigoNoMovimento { get; set; }
        string Nome { get; set; }
        string TempoProducao { get; set; }
        decimal CustoOperacao { get; set; }
    }
}
