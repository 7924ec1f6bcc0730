/*
 * Models a production plan as a list of work centres. Each centre holds its stations, machines,
 * raw materials, intermediate products, scrap, labour and controls. Every list starts empty rather
 * than null, so FachadaOrdemProducao can walk a new instance without checks. The CodigoNoMovimento
 * fields are the per-order movement codes that FachadaOrdemProducao.Salvar numbers, and they stay
 * zero until then.
 */
using System.Collections.Generic;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;

namespace ZennoVio.DominioProblema.Entidades
{
    public class PlanoProducao : IPlanoProducao
    {
        public long Codigo { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// Starts as the all-zero duration text rather than null.
        /// </summary>
        public string Ciclo { get; set; } = "0000:00:00";
        public List<ICentroTrabalho> CentrosTrabalho { get; set; } = new List<ICentroTrabalho>();
    }

    public class CentroTrabalho : ICentroTrabalho
    {
        public long Codigo { get; set; }
        /// <summary>
        /// Zero until FachadaOrdemProducao.Salvar gives it the next free code, which is unique
        /// across all orders.
        /// </summary>
        public long CodigoNoMovimento { get; set; }
        public string Nome { get; set; }
        public string TempoProducao { get; set; }
        public decimal CustoOperacao { get; set; }
        public EStatus Status { get; set; }
        public int SaidaPA { get; set; }
        public List<IEstacaoTrabalho> EstacoesTrabalho { get; set; } = new List<IEstacaoTrabalho>();
        public List<IMaquina> Maquinas { get; set; } = new List<IMaquina>();
        public List<IMateriaPrima> MateriasPrimas { get; set; } = new List<IMateriaPrima>();
        public List<IProdutoAcabado> ProdutosIntermediarios { get; set; } = new List<IProdutoAcabado>();
        public List<IRefugo> Refugos { get; set; } = new List<IRefugo>();
        public List<IMaoDeObra> MaoDeObras { get; set; } = new List<IMaoDeObra>();
        public List<ControleComponente> Controles { get; set; } = new List<ControleComponente>();

        /// <summary>
        /// Code 3 named "Corte" gives "3 - Corte", the text shown where the centre is listed.
        /// </summary>
        public override string ToString()
        {
            return Codigo + " - " + Nome;
        }
    }

    public class EstacaoTrabalho : IEstacaoTrabalho
    {
        public EStatus Status { get; set; }
        public long Codigo { get; set; }
        /// <summary>
        /// Zero until Salvar numbers it, like the other movement codes.
        /// </summary>
        public long CodigoNoMovimento { get; set; }
        public string Nome { get; set; }
        public string TempoProducao { get; set; }
        public decimal CustoOperacao { get; set; }
        public List<ControleComponente> Controles { get; set; } = new List<ControleComponente>();
    }

    public class Maquina : IMaquina
    {
        public EStatus Status { get; set; }
        public long Codigo { get; set; }
        /// <summary>
        /// Numbered by Salvar when it is zero.
        /// </summary>
        public long CodigoNoMovimento { get; set; }
        public string Nome { get; set; }
        public string TempoProducao { get; set; }
        public decimal CustoOperacao { get; set; }
        public List<ControleComponente> Controles { get; set; } = new List<ControleComponente>();
    }
}
