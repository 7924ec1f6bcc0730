/*
 * Manages production orders through FachadaOrdemProducao, which stores both orders and their
 * postings. IdentificarProcessoAtual finds the current stage, ObterEnumeradorApontamento maps a
 * stage to a posting kind, and SalvarApontamento applies a posting. Every changing method reloads
 * the order from the store, edits that copy and saves it back, so the caller's object is used only
 * for its code. Components are found by movement code (CodigoNoMovimento, CodigoMPMov for raw
 * materials), not by register code. Costs, conclusion data and output lists are recomputed from
 * the stored postings each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SabreFramework.DominioProblema;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.FachadaPersistencia.Movimentos;
using ZennoVio.Utilitarios;

namespace ZennoVio.Controladores.Movimentos
{
    /// <summary>
    /// Production orders and their life cycle: waiting (AGUARDANDO_INICIO) → in production (started
    /// with the first work centre) ⇄ paused / resumed → concluded (and reopened), or cancelled.
    /// </summary>
    public class ControladorOrdemProducao
    {
        private readonly FachadaOrdemProducao fachada = new FachadaOrdemProducao();

        /// <summary>The order, or an empty one (code 0) when there is none.</summary>
        public OrdemProducao ObterOrdemProducao(long codigo)
        {
            return fachada.Obter(codigo) ?? new OrdemProducao();
        }

        public Retorno Salvar(OrdemProducao ordem, ETipoCRUD tipo)
        {
            // An update for a code missing from the store is refused before anything is written.
            // The nova flag tells the facade whether this is an insert.
            bool nova = tipo == ETipoCRUD.CREATE;
            if (!nova && fachada.Obter(ordem.Codigo) == null)
                return new Retorno(false, "Ordem de Produção não encontrada!");
            Retorno retorno = new Retorno(true, "Ordem de Produção salva com sucesso!");
            retorno.CodigoRegistro = fachada.Salvar(ordem, nova);
            // An order without a number takes its stored code, which is known only after the first
            // save, hence a second save. E.g. code 57 gets Numero "57".
            if (string.IsNullOrWhiteSpace(ordem.Numero))
            {
                ordem.Numero = retorno.CodigoRegistro.ToString();
                fachada.Salvar(ordem, false);
            }
            return retorno;
        }

        /// <summary>
        /// Steps: every work centre, station, machine and item, plus the finished-goods output. Done:
        /// concluded centres, stations and machines, items already posted, and an output posted. The
        /// component to post next is the first work centre not concluded, then the output.
        /// </summary>
        public ProgressoProducao IdentificarProcessoAtual(OrdemProducao ordem)
        {
            ProgressoProducao progresso = new ProgressoProducao();
            List<ICentroTrabalho> centros = ordem.Plano.CentrosTrabalho;
            // etapas holds one status per work centre, then per station, then per machine. itens
            // holds one status per raw material, intermediate and scrap. Only counts are taken
            // from them, so the concatenation order has no effect.
            List<EStatus> etapas = centros.Select(c => c.Status).Concat(centros.SelectMany(c => c.EstacoesTrabalho).Select(e => e.Status))
                .Concat(centros.SelectMany(c => c.Maquinas).Select(m => m.Status)).ToList();
            List<EStatus> itens = centros.SelectMany(c => c.MateriasPrimas).Select(m => m.Status).Concat(centros.SelectMany(c => c.ProdutosIntermediarios).Select(p => p.Status))
                .Concat(centros.SelectMany(c => c.Refugos).Select(r => r.Status)).ToList();
            // The +1 is the finished-goods output. E.g. 2 centres with one station and one machine
            // each (6 steps) plus 3 items give 10.
            progresso.QuantidadeProcessos = etapas.Count + itens.Count + 1;
            // A waiting order gets only the total. Progress and component fields are not set, and
            // Indefinido maps to the start posting.
            if (ordem.Status == EStatus.AGUARDANDO_INICIO)
            {
                progresso.EComponente = EComponenteProgresso.Indefinido;
                return progresso;
            }

            // An order with code 0 skips the store. One output posting of any quantity marks the
            // output step as done.
            bool saidaApontada = ordem.Codigo > 0 && fachada.ObterApontamentos(ordem.Codigo).Any(a => a.TipoApontamento == ETipoApontamento.SaidaProdutoAcabado);
            // E.g. 2 centres and 1 station concluded, 2 items posted, and an output posted: 2 + 1
            // + 2 + 1 = 6.
            progresso.ProgressoAtual = etapas.Count(s => s == EStatus.Concluido) + itens.Count(s => s != EStatusItemOP.AGUARDANDO) + (saidaApontada ? 1 : 0);
            // SaidaPA is 0 for a paused, concluded or cancelled order.
            progresso.SaidaPA = ordem.Status == EStatus.Emandamento || ordem.Status == EStatus.Retomada ? 1 : 0;

            // Centres are walked in plan order, so the first centre not concluded is current. When
            // all are concluded, the stage becomes the finished-goods output.
            ICentroTrabalho atual = centros.FirstOrDefault(c => c.Status != EStatus.Concluido);
            if (atual != null)
            {
                progresso.EComponente = EComponenteProgresso.CentroTrabalho;
                progresso.CodigoComponente = atual.Codigo.ToString();
                progresso.CodigoComponenteMov = atual.CodigoNoMovimento;
                progresso.NomeComponente = atual.Nome;
                progresso.StatusProgresso = atual.Status;
            }
            else
            {
                progresso.EComponente = EComponenteProgresso.EntradaProducaoComponente;
                // CodigoComponenteMov is not set on this branch. The product's code is copied both
                // to the component fields and to Produto.
                progresso.CodigoComponente = ordem.ProdutoAcabado.Codigo;
                progresso.NomeComponente = ordem.ProdutoAcabado.Nome;
                progresso.StatusProgresso = ordem.Status;
                progresso.Produto.Codigo = ordem.ProdutoAcabado.Codigo;
            }
            return progresso;
        }

        /// <summary>The kind of posting screen each stage of an order needs.</summary>
        public ETipoApontamento ObterEnumeradorApontamento(EComponenteProgresso componente)
        {
            // Nenhum maps to pause and resume. Any value not named in a case, such as the
            // conclusion stage, maps to ConclusaoProducao.
            switch (componente)
            {
                case EComponenteProgresso.Indefinido:
                    return ETipoApontamento.InicioProducao;
                case EComponenteProgresso.AberturaOrdemProducao:
                    return ETipoApontamento.ApontamentoControles;
                case EComponenteProgresso.CentroTrabalho:
                case EComponenteProgresso.EstacaoTrabalho:
                case EComponenteProgresso.Maquina:
                    return ETipoApontamento.ApontamentoTempo;
                case EComponenteProgresso.MateriaPrima:
                case EComponenteProgresso.ProdutoAcabado:
                case EComponenteProgresso.Refugo:
                    return ETipoApontamento.ApontamentoProdutoConsumo;
                case EComponenteProgresso.EntradaProducaoComponente:
                    return ETipoApontamento.SaidaProdutoAcabado;
                case EComponenteProgresso.Nenhum:
                    return ETipoApontamento.PausaRetomada;
                default:
                    return ETipoApontamento.ConclusaoProducao;
            }
        }

        /// <summary>Fails, naming them, while controls required at the start have not been posted.</summary>
        public Retorno ValidarControlesInicioOrdemProducao(OrdemProducao ordem)
        {
            // Each pending control is shown with its component, e.g. "Temperatura (Forno 1)". With
            // none pending, the success result carries no message.
            List<string> pendentes = ObterControlesIniciais(ordem).Where(c => !c.Apontado).Select(c => c.Nome + " (" + c.Componente + ")").ToList();
            if (pendentes.Count > 0)
                return new Retorno(false, "Controles iniciais não apontados: " + string.Join(", ", pendentes));
            return new Retorno(true);
        }

        /// <summary>The controls of the order's components that must be posted before production starts.</summary>
        public List<ControleApontamento> ObterControlesIniciais(OrdemProducao ordem)
        {
            // Item1 is the component's movement code, Item2 its name and Item3 the component. Only
            // controls flagged ObrigatorioInicio are kept, with their current Apontado state.
            return Componentes(ordem).SelectMany(c => c.Item3.Controles.Where(k => k.ObrigatorioInicio).Select(k => new ControleApontamento
            {
                CodigoComponenteMov = c.Item1, Componente = c.Item2, CodigoTipoControle = k.CodigoTipoControle, Nome = k.NomeTipoControle, Apontado = k.Apontado
            })).ToList();
        }

        /// <summary>Every component of the order that carries controls: movement code, name, component.</summary>
        public static IEnumerable<Tuple<long, string, IComponenteComControles>> Componentes(OrdemProducao ordem)
        {
            // The method is lazy and yields the order's own component objects, so writing to
            // Item3.Controles changes the order. The sequence is each centre, then its stations,
            // machines, raw materials, intermediates and scrap, then the next centre.
            foreach (ICentroTrabalho ct in ordem.Plano.CentrosTrabalho)
            {
                yield return Tuple.Create(ct.CodigoNoMovimento, ct.Nome, (IComponenteComControles)ct);
                foreach (IEstacaoTrabalho estacao in ct.EstacoesTrabalho)
                    yield return Tuple.Create(estacao.CodigoNoMovimento, estacao.Nome, (IComponenteComControles)estacao);
                foreach (IMaquina maquina in ct.Maquinas)
                    yield return Tuple.Create(maquina.CodigoNoMovimento, maquina.Nome, (IComponenteComControles)maquina);
                foreach (IMateriaPrima mp in ct.MateriasPrimas)
                    yield return Tuple.Create(mp.CodigoMPMov, mp.Nome, (IComponenteComControles)mp);
                foreach (IProdutoAcabado pi in ct.ProdutosIntermediarios)
                    yield return Tuple.Create(pi.CodigoNoMovimento, pi.Nome, (IComponenteComControles)pi);
                foreach (IRefugo refugo in ct.Refugos)
                    yield return Tuple.Create(refugo.CodigoNoMovimento, refugo.Nome, (IComponenteComControles)refugo);
            }
        }

        /// <summary>Stores the controls edited for one component (by movement code) in the stored order.</summary>
        public Retorno SalvarControles(long codigoOrdem, long codigoMovimento, List<ControleComponente> controles)
        {
            // The edit goes to a freshly loaded copy. A missing order and an unknown movement code
            // give the same failure.
            OrdemProducao gravada = fachada.Obter(codigoOrdem);
            // If two components share a movement code, the first in Componentes order is the one
            // edited.
            var componente = gravada == null ? null : Componentes(gravada).FirstOrDefault(c => c.Item1 == codigoMovimento);
            if (componente == null)
                return new Retorno(false, "Componente não encontrado na Ordem de Produção!");
            // The whole list is replaced, so controls missing from controles are dropped from the
            // component.
            componente.Item3.Controles = controles;
            fachada.Salvar(gravada, false);
            return new Retorno(true);
        }

        public bool ValidarCTSaidaPA(OrdemProducao ordem)
        {
            // True when at least one work centre has SaidaPA 1.
            return ordem.Plano.CentrosTrabalho.Exists(c => c.SaidaPA == 1);
        }

        public DtoDadosConclusaoOP ObterDadosConclusaoOP(long codigoOrdem)
        {
            DtoDadosConclusaoOP dados = new DtoDadosConclusaoOP();
            OrdemProducao ordem = fachada.Obter(codigoOrdem);
            List<ApontamentoProducao> apontamentos = fachada.ObterApontamentos(codigoOrdem);
            // LastOrDefault takes the last start posting in the list the facade returns. Without
            // one the DTO keeps its defaults and Iniciada stays false.
            ApontamentoProducao inicio = apontamentos.LastOrDefault(a => a.TipoApontamento == ETipoApontamento.InicioProducao);
            if (inicio == null)
                return dados;
            dados.Iniciada = true;
            dados.DataInicio = inicio.DataApontamento.Date;
            dados.HoraInicio = inicio.HoraApontamento;

            ApontamentoProducao conclusao = apontamentos.LastOrDefault(a => a.TipoApontamento == ETipoApontamento.ConclusaoProducao);
            // Conclusion data needs the order to still be concluded, so a reopened order keeps its
            // conclusion posting but is reported as not concluded.
            if (ordem == null || ordem.Status != EStatus.Concluido || conclusao == null)
                return dados;
            dados.Concluida = true;
            dados.DataConclusao = conclusao.DataApontamento.Date;
            dados.HoraConclusao = conclusao.HoraApontamento;
            // TempoGasto spans start to conclusion with pauses included. The loop below sums those
            // pauses separately in TempoPausa.
            dados.TempoGasto = conclusao.Momento() - inicio.Momento();
            DateTime? pausa = null;
            // Each pause is paired with the next pause or resume posting that is not a pause. E.g.
            // pause at 10:00, resume 10:30, pause 11:00, resume 11:15 gives 45 minutes. A trailing
            // pause with no resume adds nothing, and a second pause before a resume restarts the
            // interval.
            foreach (ApontamentoProducao apontamento in apontamentos.Where(a => a.TipoApontamento == ETipoApontamento.PausaRetomada))
            {
                if (apontamento.Status == EStatus.Pausada)
                    pausa = apontamento.Momento();
                else if (pausa != null)
                {
                    dados.TempoPausa += apontamento.Momento() - pausa.Value;
                    pausa = null;
                }
            }
            return dados;
        }

        /// <param name="somenteRastreaveis">Only the outputs posted with a traceability lot.</param>
        public List<DtoDadosSaidaPA> ObterDtoDadosSaidaPA(long codigoOrdem, bool somenteRastreaveis)
        {
            // With somenteRastreaveis false, every output is listed. A null lot number becomes an
            // empty string.
            return fachada.ObterApontamentos(codigoOrdem)
                .Where(a => a.TipoApontamento == ETipoApontamento.SaidaProdutoAcabado && (!somenteRastreaveis || !string.IsNullOrWhiteSpace(a.NumeroLote)))
                .Select(a => new DtoDadosSaidaPA
                {
                    NumeroApontamento = a.Numero, DataApontamento = a.DataApontamento, HoraApontamento = a.HoraApontamento, CodigoProduto = a.CodigoProduto,
                    NomeProduto = a.NomeProduto, UnidadeSaida = a.Unidade, QuantidadeApontamento = a.Quantidade, NumeroLoteRastreabilidade = a.NumeroLote ?? "", PesoLiquido = a.PesoLiquido
                }).ToList();
        }

        public List<ApontamentoProducao> ObterApontamentos(long codigoOrdem)
        {
            return fachada.ObterApontamentos(codigoOrdem);
        }

        public Retorno CancelarOP(OrdemProducao ordem)
        {
            // Statuses are read from the stored order, so a stale screen copy cannot cancel a
            // concluded order.
            OrdemProducao gravada = fachada.Obter(ordem.Codigo);
            if (gravada == null)
                return new Retorno(false, "Ordem de Produção não encontrada!");
            if (gravada.Status == EStatus.Concluido || gravada.Status == EStatus.Cancelado)
                return new Retorno(false, "Ordem de Produção concluída ou já cancelada não pode ser cancelada!");
            gravada.Status = EStatus.Cancelado;
            fachada.Salvar(gravada, false);
            return new Retorno(true, "Ordem de Produção cancelada com sucesso!");
        }

        public Retorno ReabrirOP(OrdemProducao ordem)
        {
            OrdemProducao gravada = fachada.Obter(ordem.Codigo);
            if (gravada == null || gravada.Status != EStatus.Concluido)
                return new Retorno(false, "A Ordem de Produção não está concluída.");
            // The order goes back to Emandamento, the status that pause, output and conclusion
            // postings accept.
            gravada.Status = EStatus.Emandamento;
            fachada.Salvar(gravada, false);
            return new Retorno(true, "Ordem de Produção reaberta.");
        }

        /// <summary>
        /// Actual against planned per component, from the postings: hours for work centres,
        /// stations, machines and labour (a labour entry counts its component's posted hours),
        /// quantities for items; actual cost at the planned rate or unit cost.
        /// </summary>
        public Retorno AtualizarCustosProducao(OrdemProducao ordem)
        {
            OrdemProducao gravada = fachada.Obter(ordem.Codigo);
            if (gravada == null)
                return new Retorno(false, "Ordem de Produção não encontrada!");
            List<ApontamentoProducao> apontamentos = fachada.ObterApontamentos(gravada.Codigo);
            // Sums the time postings for one movement code, in hours. E.g. postings of 1 h 30 min
            // and 30 min give 2.
            Func<long, decimal> horas = mov => (decimal)apontamentos.Where(a => a.TipoApontamento == ETipoApontamento.ApontamentoTempo && a.CodigoComponenteMov == mov)
                .Sum(a => UtlFormatacao.ConverteParaTimeSpan(a.Tempo).TotalHours);
            // Sums the quantities of product and consumption postings for one movement code.
            Func<long, decimal> quantidade = mov => apontamentos.Where(a => a.TipoApontamento == ETipoApontamento.ApontamentoProdutoConsumo && a.CodigoComponenteMov == mov).Sum(a => a.Quantidade);
            List<ICustoProducao> custos = new List<ICustoProducao>();
            // Actual cost applies the planned hourly rate, custoPrevisto / planned hours × posted
            // hours. E.g. 4 h planned at 200 with 3 h posted gives 150. Zero planned hours give
            // cost 0 instead of dividing by zero.
            Action<string, object, string, long, string, decimal> tempo = (tipo, codigo, nome, mov, previsto, custoPrevisto) =>
            {
                decimal horasPrevistas = (decimal)UtlFormatacao.ConverteParaTimeSpan(previsto).TotalHours;
                decimal real = horas(mov);
                custos.Add(new CustoProducao { Componente = tipo, CodigoComponente = codigo.ToString(), NomeComponente = nome, QuantidadePrevista = horasPrevistas, CustoPrevisto = custoPrevisto, Quantidade = real, Custo = horasPrevistas == 0 ? 0 : custoPrevisto / horasPrevistas * real });
            };
            // For items, planned cost is planned quantity × unit cost and actual cost is posted
            // quantity × unit cost. E.g. 10 planned and 12 posted at 2.5 give 25 and 30.
            Action<string, object, string, decimal, decimal, decimal> item = (tipo, codigo, nome, real, prevista, custoUnitario) =>
                custos.Add(new CustoProducao { Componente = tipo, CodigoComponente = codigo.ToString(), NomeComponente = nome, QuantidadePrevista = prevista, CustoPrevisto = prevista * custoUnitario, Quantidade = real, Custo = real * custoUnitario });
            foreach (ICentroTrabalho ct in gravada.Plano.CentrosTrabalho)
            {
                tempo("Centro de Trabalho", ct.Codigo, ct.Nome, ct.CodigoNoMovimento, ct.TempoProducao, ct.CustoOperacao);
                foreach (IEstacaoTrabalho estacao in ct.EstacoesTrabalho)
                    tempo("Estação de Trabalho", estacao.Codigo, estacao.Nome, estacao.CodigoNoMovimento, estacao.TempoProducao, estacao.CustoOperacao);
                foreach (IMaquina maquina in ct.Maquinas)
                    tempo("Máquina", maquina.Codigo, maquina.Nome, maquina.CodigoNoMovimento, maquina.TempoProducao, maquina.CustoOperacao);
                foreach (IMaoDeObra mo in ct.MaoDeObras)
                {
                    // Labour has no postings of its own. It takes the hours posted for its
                    // component (CodigoCompMov), priced at CustoHora, and keeps CustoMaoDeObra as
                    // the planned cost.
                    decimal real = horas(mo.CodigoCompMov);
                    custos.Add(new CustoProducao { Componente = "Mão de Obra", CodigoComponente = mo.CodigoOperador.ToString(), NomeComponente = mo.NomeOperador, QuantidadePrevista = (decimal)UtlFormatacao.ConverteParaTimeSpan(mo.HorasTrabalhadas).TotalHours, CustoPrevisto = mo.CustoMaoDeObra, Quantidade = real, Custo = real * mo.CustoHora });
                }
                foreach (IMateriaPrima mp in ct.MateriasPrimas)
                    item("Matéria Prima", mp.Codigo, mp.Nome, quantidade(mp.CodigoMPMov), mp.Quantidade, mp.CustoUnitario);
                foreach (IProdutoAcabado pi in ct.ProdutosIntermediarios)
                    item("Produto Intermediário", pi.Codigo, pi.Nome, quantidade(pi.CodigoNoMovimento), pi.Quantidade, pi.CustoUnitario);
                foreach (IRefugo refugo in ct.Refugos)
                    item("Refugo", refugo.Codigo, refugo.Nome, quantidade(refugo.CodigoNoMovimento), refugo.Quantidade, refugo.CustoUnitario);
            }
            // The new list replaces any earlier one, so running this again recomputes costs rather
            // than adding to them.
            gravada.CustosProducao = custos;
            fachada.Salvar(gravada, false);
            return new Retorno(true, "Custos da Ordem de Produção atualizados com sucesso!");
        }

        public Retorno ExcluirMaoDeObraOP(IMaoDeObra maoDeObra)
        {
            // Sum, unlike Any, visits every work centre, so matching labour is removed from all
            // centres of the order.
            return Excluir("Mão de obra", maoDeObra.Codigo, o => o.Plano.CentrosTrabalho.Sum(c => c.MaoDeObras.RemoveAll(m => m.Codigo == maoDeObra.Codigo)) > 0);
        }

        public Retorno ExcluirOPPI(long codigoMovimento)
        {
            return Excluir("Produto Intermediário", codigoMovimento, o => o.Plano.CentrosTrabalho.Sum(c => c.ProdutosIntermediarios.RemoveAll(p => p.CodigoNoMovimento == codigoMovimento)) > 0);
        }

        public Retorno ExcluirOPPS(ProdutoAcabado similar)
        {
            // Similar products sit on the order itself, not on a work centre.
            return Excluir("Produto Similar", similar.CodigoNoMovimento, o => o.ProdutoSimilar.RemoveAll(p => p.CodigoNoMovimento == similar.CodigoNoMovimento) > 0);
        }

        public Retorno ExcluirOPMP(long codigoMPMov)
        {
            return Excluir("Matéria Prima", codigoMPMov, o => o.Plano.CentrosTrabalho.Sum(c => c.MateriasPrimas.RemoveAll(m => m.CodigoMPMov == codigoMPMov)) > 0);
        }

        /// <summary>Removes the item (by its movement code, unique across orders) from the stored order holding it.</summary>
        private Retorno Excluir(string descricao, long codigoMovimento, Func<OrdemProducao, bool> remover)
        {
            // A code of 0 or less means the item was never stored, so success is returned without
            // touching the store.
            if (codigoMovimento <= 0)
                return new Retorno(true, descricao + " ainda não gravado.");
            // The predicate removes entries while it tests, and only the first order where
            // something was removed is saved. Orders scanned before it had nothing removed.
            OrdemProducao ordem = fachada.ObterTodas().FirstOrDefault(remover);
            if (ordem == null)
                return new Retorno(false, descricao + " não encontrado na Ordem de Produção!");
            fachada.Salvar(ordem, false);
            return new Retorno(true, descricao + " excluído com sucesso!");
        }

        /// <summary>
        /// Stores a posting and moves the order and its component as the order screen expects:
        /// start (order and first work centre in production), opening controls, a component's time
        /// or quantity and new status, finished-goods output, pause/resume, conclusion.
        /// </summary>
        /// <param name="codigoCTMov">For raw material per load: the work centre's movement code.</param>
        public Retorno SalvarApontamento(ApontamentoProducao apontamento, bool porCarga, long codigoCTMov, List<ControleApontamento> controles)
        {
            // Status changes start from the stored order, so an order not yet saved cannot take
            // postings.
            OrdemProducao ordem = fachada.Obter(apontamento.CodigoOrdemProducao);
            if (ordem == null)
                return new Retorno(false, "Ordem de Produção não encontrada! Salve a ordem antes de apontar.");
            List<ICentroTrabalho> centros = ordem.Plano.CentrosTrabalho;
            switch (apontamento.TipoApontamento)
            {
                case ETipoApontamento.InicioProducao:
                    if (ordem.Status != EStatus.AGUARDANDO_INICIO)
                        return new Retorno(false, "A Ordem de Produção já foi iniciada!");
                    if (centros.Count == 0)
                        return new Retorno(false, "A Ordem de Produção não tem centros de trabalho!");
                    // The posting records the order's new status, and only the first work centre
                    // is started.
                    ordem.Status = apontamento.Status = EStatus.Emandamento;
                    centros[0].Status = EStatus.Emandamento;
                    break;
                case ETipoApontamento.ApontamentoControles:
                    // Only controls ticked as posted are applied, so an Apontado flag is never
                    // cleared here. A control is matched by its component's movement code and its
                    // control type.
                    foreach (ControleApontamento controle in controles.Where(c => c.Apontado))
                        foreach (var componente in Componentes(ordem).Where(c => c.Item1 == controle.CodigoComponenteMov))
                            componente.Item3.Controles.Where(k => k.CodigoTipoControle == controle.CodigoTipoControle).ToList().ForEach(k => k.Apontado = true);
                    apontamento.Status = ordem.Status;
                    break;
                case ETipoApontamento.ApontamentoTempo:
                    if (UtlFormatacao.ConverteParaTimeSpan(apontamento.Tempo) <= TimeSpan.Zero)
                        return new Retorno(false, "Informe o tempo trabalhado!");
                    // The movement code may name a centre, a station or a machine. Each list is
                    // searched, and every match takes the posting's status.
                    ICentroTrabalho centro = centros.FirstOrDefault(c => c.CodigoNoMovimento == apontamento.CodigoComponenteMov);
                    if (centro != null)
                    {
                        centro.Status = apontamento.Status;
                        // The next centre is looked up after the update, so concluding a centre
                        // starts the first one still waiting, in plan order.
                        ICentroTrabalho proximo = centros.FirstOrDefault(c => c.Status == EStatus.AGUARDANDO_INICIO);
                        if (centro.Status == EStatus.Concluido && proximo != null)
                            proximo.Status = EStatus.Emandamento;
                    }
                    foreach (IEstacaoTrabalho estacao in centros.SelectMany(c => c.EstacoesTrabalho).Where(e => e.CodigoNoMovimento == apontamento.CodigoComponenteMov))
                        estacao.Status = apontamento.Status;
                    foreach (IMaquina maquina in centros.SelectMany(c => c.Maquinas).Where(m => m.CodigoNoMovimento == apontamento.CodigoComponenteMov))
                        maquina.Status = apontamento.Status;
                    break;
                case ETipoApontamento.ApontamentoProdutoConsumo:
                    if (apontamento.Quantidade <= 0)
                        return new Retorno(false, "Informe uma quantidade maior que zero!");
                    // Per load, matching is limited to the given centre, so the same item in other
                    // centres keeps its status. Otherwise every match in every centre is updated.
                    IEnumerable<ICentroTrabalho> onde = porCarga ? centros.Where(c => c.CodigoNoMovimento == codigoCTMov) : centros;
                    foreach (IMateriaPrima mp in onde.SelectMany(c => c.MateriasPrimas).Where(m => m.CodigoMPMov == apontamento.CodigoComponenteMov))
                        mp.Status = apontamento.Status;
                    foreach (IProdutoAcabado pi in onde.SelectMany(c => c.ProdutosIntermediarios).Where(p => p.CodigoNoMovimento == apontamento.CodigoComponenteMov))
                        pi.Status = apontamento.Status;
                    foreach (IRefugo refugo in onde.SelectMany(c => c.Refugos).Where(r => r.CodigoNoMovimento == apontamento.CodigoComponenteMov))
                        refugo.Status = apontamento.Status;
                    break;
                case ETipoApontamento.SaidaProdutoAcabado:
                    if (apontamento.Quantidade <= 0)
                        return new Retorno(false, "Informe uma quantidade maior que zero!");
                    // An output changes no status; the posting only records the order's current
                    // one.
                    apontamento.Status = ordem.Status;
                    break;
                case ETipoApontamento.PausaRetomada:
                    if (ordem.Status != EStatus.Emandamento && ordem.Status != EStatus.Pausada && ordem.Status != EStatus.Retomada)
                        return new Retorno(false, "A Ordem de Produção não está em andamento!");
                    // The requested status, or the other one when the order already has it (a
                    // resumed order asks to resume again: it is paused).
                    if (apontamento.Status == ordem.Status || (apontamento.Status != EStatus.Pausada && apontamento.Status != EStatus.Retomada))
                        apontamento.Status = ordem.Status == EStatus.Pausada ? EStatus.Retomada : EStatus.Pausada;
                    // E.g. a running order asked to pause becomes Pausada, and an unrecognised
                    // requested status on a running order also becomes Pausada.
                    ordem.Status = apontamento.Status;
                    break;
                default:
                    // The default covers ConclusaoProducao and any kind not named above. It
                    // concludes the order, and work centres keep whatever status they had.
                    if (ordem.Status != EStatus.Emandamento && ordem.Status != EStatus.Retomada)
                        return new Retorno(false, "Somente uma Ordem de Produção em andamento pode ser concluída!");
                    ordem.Status = apontamento.Status = EStatus.Concluido;
                    break;
            }
            // The code is cleared so the posting is stored as a new one. The number is taken
            // before that save, so it counts only the postings already stored.
            apontamento.Codigo = 0;
            apontamento.Numero = ProximoNumeroApontamento(ordem.Codigo);
            // The order is saved before the posting, so the status changes made above are stored
            // together with this posting.
            fachada.Salvar(ordem, false);
            fachada.SalvarApontamento(apontamento);
            return new Retorno(true, "Apontamento " + apontamento.Numero + " salvo com sucesso!");
        }

        public string ProximoNumeroApontamento(long codigoOrdem)
        {
            // The number is the order code, a slash, and the count of stored postings plus one.
            // E.g. order 57 with 3 postings gives "57/4".
            return codigoOrdem + "/" + (fachada.ObterApontamentos(codigoOrdem).Count + 1);
        }
    }
}
