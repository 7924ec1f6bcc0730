/*
 * Imports sales-force data that mobile devices leave as XML files in a pending folder into the
 * back-office database, then turns pending movements into quotes or billing orders. StartInsert
 * loads each file, reads the credential from its authentication node, and passes the document to
 * ImportarArquivos. That method prepares the connection context, checks the device's
 * authentication key, and runs the sections in a fixed order: clients, no-sale reasons, agenda,
 * movements, then quote creation. The section methods share one shape: each matching node's text
 * is trimmed, prefixed with the authentication text, parsed, adjusted and saved through a facade.
 * A file is zipped to the completed folder and deleted only when the whole chain returns true.
 */
using System;
using SabreFramework.DataAccess;
using System.Xml;
using ForcaDeVendasWS.DominioProblema.DTO;
using SabreFramework.Integracao;
using SabreFramework.Seguranca.Autenticacao;
using System.IO;
using SabreFramework.Seguranca.Interfaces;
using System.Linq;
using SabreComum.PrototipoCriador.Interfaces.DominioProblema;
using SabreComum.PrototipoCriador.Interfaces.Fachada;
using ForcaDeVendas.FachadaPersistencia.Fachadas;
using ForcaDeVendas.DominioProblema.Mobilidade;
using ForcaDeVendas.FachadaPersistencia.Fachadas.Mobilidade;
using ForcaDeVendas.DominioProblema;
using ForcaDeVendasWS.DominioProblema.Uteis;
using ForcaDeVendas.DominioProblema.Enumeradores;
using SabreFramework.Utilitarios;
using SabreFramework.DominioProblema;
using SabreFramework.DominioProblema.Constantes;

namespace ForcaDeVendas.Sincronizador
{
    public class AgenteInsercaoDados
    {
        /// <summary>
        /// Every log entry of this class goes through this one instance, tagged "Falha!", "Alerta!"
        /// or "Sucesso!" as its first argument.
        /// </summary>
        private Uteis.UtilitarioLogXml _utilitarioLogXml = new Uteis.UtilitarioLogXml();
        /// <summary>
        /// Reassigned on every PreparaContextoConexao call, so within a run the preparer of the
        /// last prepared credential is the one held; nothing else in this class reads the field.
        /// </summary>
        private IPreparadorContextoPrincipalInterop preparadorContexto;

        /// <summary>
        /// Creates the pending and completed folders when missing, so the scan and the later zip
        /// step have a target. A failure here is logged but not rethrown; the folder scan in
        /// StartInsert then fails and its outer catch logs again.
        /// </summary>
        private void IdentificaCaminhos()
        {
            try
            {
                if (!Directory.Exists(@"C:\SABRE\ForcaDeVendas\ArquivosPendentes"))
                {
                    Directory.CreateDirectory(@"C:\SABRE\ForcaDeVendas\ArquivosPendentes");
                }
                if (!Directory.Exists(@"C:\SABRE\ForcaDeVendas\ArquivosConcluidos"))
                {
                    Directory.CreateDirectory(@"C:\SABRE\ForcaDeVendas\ArquivosConcluidos");
                }
            }
            catch (Exception ex)
            {
                _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao obter diretórios: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the ambient principal and active connection for the credential's company, which
        /// the facades below run against. Errors are logged and false is returned, so the caller
        /// stops instead of going on with whatever context was set before.
        /// </summary>
        private bool PreparaContextoConexao(DTOCredencial dtoCredencial)
        {
            try
            {
                // A new preparer per call, so this object carries nothing over from a previous
                // file's credential.
                preparadorContexto = new PreparadorContextoPrincipalInterop();
                // The numeric user code is given twice: in text form as the second constructor
                // argument, and as a number through Codigo.
                ICredencial credencial = new Credencial(dtoCredencial.Login, dtoCredencial.CodigoUsuario.ToString());
                credencial.Codigo = dtoCredencial.CodigoUsuario;
                preparadorContexto.Credencial = credencial;
                IEmpresa empresa = SabreComum.PrototipoCriador.Criadores.DominioProblema.CriadorConceitosEmpresa.CrieEmpresa();
                // The company code is set as text in CodigoVb6, and the same text then names the
                // active connection.
                empresa.CodigoVb6 = dtoCredencial.CodigoEmpresa.ToString();
                preparadorContexto.AdicioneItemContextoPrincipal(ConstantesSabre.ObtenhaInstancia().EmpresaLogada, empresa);
                preparadorContexto.DefinaConexaoAtiva(dtoCredencial.CodigoEmpresa.ToString());
                IServicoPreparacaoContextoInicial servicoContexto = SabreComum.PrototipoCriador.Criadores.Fachada.CriadorServicoPreparacaoContextoInicial.CrieServico();
                // Comes last, after the credential, the company and the active connection are set
                // on the preparer.
                servicoContexto.InicieContextoAplicacao();
                return true;

            }
            catch (Exception ex)
            {
                _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao prepatar o contexto de conexão: " + ex.Message);
                return false;
            }

        }
        /// <summary>
        /// Scans the pending folder and its subfolders. Files another process holds open are
        /// skipped. A file whose import returns false, or that throws, stays in the pending folder
        /// and is read again on a later call; an exception from one file is logged and the loop
        /// goes on with the next file.
        /// </summary>
        public void StartInsert()
        {
            try
            {
                // The folders are checked again on every call, so a folder removed between calls
                // is created again.
                IdentificaCaminhos();
                var diretorio = new DirectoryInfo(@"C:\SABRE\ForcaDeVendas\ArquivosPendentes");
                // Only .xml files are taken, at any depth below the pending folder; an empty
                // folder leaves the loop with nothing to do.
                var fileInfos = diretorio.GetFiles("*.xml", SearchOption.AllDirectories);

                foreach (var fileInfo in fileInfos)
                {
                    try
                    {
                        // A file reported as busy is skipped this round with no log entry and is
                        // picked up on a later call.
                        if (!ArquivoEmUso(fileInfo.FullName))
                        {
                            var doc = new XmlDocument();
                            // The bytes are read into memory first, so the XmlDocument keeps no
                            // handle on the file and the file can be deleted after the import.
                            doc.Load(new MemoryStream(File.ReadAllBytes(fileInfo.FullName)));

                            string inicioObjetoComunicacao = "";
                            string jsonAutenticacao = "";

                            // If several authentication nodes exist, the last one wins. With no node,
                            // inicioObjetoComunicacao and jsonAutenticacao stay empty.
                            XmlNodeList elemList = doc.GetElementsByTagName("ObjetoAutenticacao");
                            foreach (XmlNode node in elemList)
                            {
                                inicioObjetoComunicacao = node.InnerXml;
                                // jsonAutenticacao drops the first 9 and last 3 characters; inicioObjetoComunicacao
                                // drops one more at the end. For 50 characters: jsonAutenticacao keeps 38,
                                // inicioObjetoComunicacao keeps 37. Text shorter than 13 characters makes Substring
                                // throw, which the file's catch below logs.
                                jsonAutenticacao = inicioObjetoComunicacao.Substring(9, inicioObjetoComunicacao.Length - 9 - 3);
                                // inicioObjetoComunicacao is later placed in front of each section payload with a
                                // comma, building the text that each section parses.
                                inicioObjetoComunicacao = inicioObjetoComunicacao.Substring(9, inicioObjetoComunicacao.Length - 9 - 4);
                            }

                            // Only the ObjetoAutenticacao part of the parsed object is used. If
                            // the cast gives null, PreparaContextoConexao fails on the first
                            // credential access, logs that failure and returns false, so the file
                            // stays pending.
                            ObjetoComunicacao objetoComunicacao = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<MovimentacaoMbl>(jsonAutenticacao);
                            DTOCredencial cred = objetoComunicacao.ObjetoAutenticacao as DTOCredencial;
                            // A false result leaves the file pending, and the whole file is read
                            // again on the next call. Movements and quotes check for a previous
                            // import before being created, and clients are matched by CPF/CNPJ and
                            // edited instead of created.
                            if (ImportarArquivos(cred, doc, inicioObjetoComunicacao))
                            {  
                                // The zip is written before the source is removed, so if
                                // compression throws, the file is still in the pending folder.
                                UtilitarioZip.CompactarSalvarWithPath(fileInfo.Name, doc, @"C:\SABRE\ForcaDeVendas\ArquivosConcluidos");
                                UtilitarioZip.RemovaSeExistir(fileInfo.FullName);
                                _utilitarioLogXml.AdicionarItemNoLogImportacao("Sucesso!", "Arquivo: " + fileInfo.Name + " do Aparelho: " + cred.Modelo + ", foi importado com êxito! ");

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A file locked after the ArquivoEmUso check fails on Load. It is recognised only
                        // by the Portuguese message text and logged as an alert instead of a failure.
                        // Either way the file stays pending and the files after it are still read.
                        if (ex.Message.Contains("processo não pode acessar o arquivo") || ex.Message.Contains("sendo usado por outro processo"))
                            _utilitarioLogXml.AdicionarItemNoLogImportacao("Alerta!", ex.Message);
                        else
                            _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao tentar inserir dados.: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the scan itself (the pending folder) fails here; a file's own failure is
                // logged by the catch in the loop.
                if (ex.Message.Contains("processo não pode acessar o arquivo") || ex.Message.Contains("sendo usado por outro processo"))
                {
                    _utilitarioLogXml.AdicionarItemNoLogImportacao("Alerta!", ex.Message);
                }
                else
                {
                    _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao tentar inserir dados.: " + ex.Message);
                }

            }
        }

        /// <summary>
        /// The sections stop at the first false. Clients run first because the no-sale, agenda and
        /// movement sections look their clients up by CPF/CNPJ, which finds the clients this same
        /// file has just saved.
        /// </summary>
        public bool ImportarArquivos(DTOCredencial dtoCredencial, XmlDocument doc, string inicioObjetoComunicacao)
        {            
            if (!PreparaContextoConexao(dtoCredencial))
                return false;
            // The key lookup goes through a facade, so it runs only after the connection context
            // has been prepared.
            if (AutenticaAparelho(dtoCredencial.ToAparelhoMbl()))
            {
                if (!insereClientes(doc, inicioObjetoComunicacao))
                    return false;

                if (!insereMotivosNaoVenda(doc, inicioObjetoComunicacao))
                    return false;

                if (!InsereAgenda(doc, inicioObjetoComunicacao))
                    return false;

                if (!insereMovimentacoes(doc, inicioObjetoComunicacao))
                    return false;
               
                // False means the context prepared above is reused. The method then works on every
                // movement the facade reports as pending, not only the movements from this file.
                return CriarOrcamentoERP(dtoCredencial.CodigoEmpresa, false);
            }

            // Reached when the key lookup gives null or a false Status. If the lookup threw,
            // AutenticaAparelho has already logged that, and this message follows it.
            _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Vendedor não cadastrado ou aparelho não vinculado!");
            return false;
        }

        /// <summary>
        /// Public entry that can run without a file: with instanciarConexao true, it prepares its
        /// own context from the company code and user code 1. It reads three company settings once,
        /// then decides for each pending movement whether it becomes a quote and whether it is
        /// flagged as lacking stock.
        /// </summary>
        public bool CriarOrcamentoERP(long codigoEmpresa, bool instanciarConexao)
        {
            try
            {
                if (instanciarConexao)
                {
                    DTOCredencial dtoCredencial = new DTOCredencial();
                    dtoCredencial.CodigoEmpresa = codigoEmpresa;
                    dtoCredencial.CodigoUsuario = 1;
                    // No login is set on this credential; only the company and the user code are
                    // given.
                    if (!PreparaContextoConexao(dtoCredencial))
                        return false;
                }
                FachadaFonteDados fachada = new FachadaFonteDados();
                // The settings are read once per call, before the loop, so every movement in one
                // call is judged by the same values.
                bool estoqueNegativo = fachada.TrabalhaComEstoqueNegativo(codigoEmpresa);

                bool importarDiretoFaturamento = fachada.ImportarVendaDiretoParaFaturamento();

                bool separacaoMercadoria = fachada.TrabalhaComSeparacaoMercadoria();

                var fachadaMovimentacao = new FachadaMovimentacaoMbl();
                var listaMovimentacoes = fachadaMovimentacao.ObtenhaMovimentacoesPendentesParaExportacao();

                foreach (var itemMovimentacao in listaMovimentacoes)
                {
                    bool exportarParaFaturamento = false;
                    bool itemSemEstoque = false;
                    // With negative stock allowed, or with direct billing off, a movement goes
                    // ahead without any stock check.
                    if (estoqueNegativo || !importarDiretoFaturamento)
                    {
                        exportarParaFaturamento = true;
                    }
                    else
                    {
                        /// Verificando se existe a quantidade em estoque dos produtos
                        foreach (var itemPedido in itemMovimentacao.Itens)
                        {
                            // The requested quantity is converted to the stock unit. For example,
                            // 3 units with factor 12 need 36: with 40 in stock the item passes,
                            // with 30 it fails.
                            decimal quantidade = itemPedido.Quantidade * itemPedido.FatorConversao;
                            decimal quantidadeEstoque = fachada.ObtenhaQuantidadeNoEstoque(itemPedido.Produto.Codigo);
                            // An empty product code counts as lacking stock. The stock query above
                            // has already run with that code by then.
                            if (!string.IsNullOrEmpty(itemPedido.Produto.Codigo) && quantidade <= quantidadeEstoque)
                                exportarParaFaturamento = true;
                            else
                            {
                                exportarParaFaturamento = false;
                                /// Variavel para importar o pedido como orçamento caso o produto não tenha quantidade em estoque
                                itemSemEstoque = true;
                                _utilitarioLogXml.AdicionarItemNoLogImportacao("Alerta!", "Não foi possível importar o pedido da Movimentação: " +
                                        itemMovimentacao.Codigo.ToString() + " Vendedor: " + itemMovimentacao.Vendedor.Codigo.ToString() +
                                        ", para Aguardando Faturamento pois o Produto: " + itemPedido.Produto.Codigo +
                                        " , não possui quantidade suficiente no estoque!" +
                                        "Quantidade pedido: " + quantidade.ToString() +
                                        " Quantidade Estoque: " + quantidadeEstoque.ToString() + "." +
                                        "O pedido será importado como Orçamento");
                            }
                        }
                    }
                    // exportarParaFaturamento reflects only the last item checked, while
                    // itemSemEstoque stays true once any item fails. For example, if item A lacks
                    // stock and item B has it, both flags are true and the quote is created with
                    // itemSemEstoque true. With the stock check on and no items, both flags stay
                    // false and nothing is created.
                    if (exportarParaFaturamento || itemSemEstoque)
                    {
                        FachadaMovimentacaoMbl fachadaMbl = new FachadaMovimentacaoMbl();
                        // The previous-import check comes before creation, so a movement it finds
                        // is not created again.
                        bool existeImportacao = fachadaMbl.VerificarImportacaoAnteriorDoPedido(itemMovimentacao);
                        if (!existeImportacao)
                            fachadaMovimentacao.CriarOrcamentoPorMovimentacao(itemMovimentacao, itemSemEstoque, separacaoMercadoria);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop. Movements handled before it keep their quotes, and
                // the rest wait for a later call.
                _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao inserir dados de movimentações! " + ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Each MovimentacoesMblJsonList node holds one movement. The first failure logs and
        /// returns false: earlier nodes stay saved and later ones are not read.
        /// </summary>
        private bool insereMovimentacoes(XmlDocument doc, string inicioObjetoComunicacao)
        {
            XmlNodeList elemList = doc.GetElementsByTagName("MovimentacoesMblJsonList");
            foreach (XmlNode node in elemList)
            {
                try
                {
                    string json = node.InnerXml;
                    // Drops the first 25 and last 3 characters of the node text. A node of 100
                    // characters keeps 72, starting at index 25. Text shorter than 28 characters
                    // makes Substring throw, which the catch below logs. The other sections trim
                    // their nodes the same way.
                    json = json.Substring(25, json.Length - 25 - 3);

                    // The authentication text comes first, joined by a comma, so the converter
                    // reads the credential and the section payload as one text.
                    json = inicioObjetoComunicacao + "," + json;

                    ObjetoComunicacao objRetorno = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<MovimentacaoMbl>(json);

                    MovimentacaoMbl movimentacao = objRetorno.ObjetoRetorno as MovimentacaoMbl;
                    if (movimentacao == null)
                    {
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista de movimentações.");
                    }
                    // Every movement saved here carries ESituacaoIntegracao.ImportadoMBLMDW.
                    movimentacao.SituacaoIntegracao = ESituacaoIntegracao.ImportadoMBLMDW;

                    // The client is found by CPF/CNPJ among stored clients, and the device's own
                    // client code is replaced with the stored one.
                    var cliente = new FachadaConsultaGenerica().LocalizeClienteMobilidadePorCpfOuCnpj(movimentacao.Cliente.Pessoa.CpfCnpj);
                    // Codigo and IdRetaguarda both get the stored code, and TipoFrete is taken
                    // from the stored client, not from the device.
                    movimentacao.Cliente.Codigo = cliente.Codigo;
                    movimentacao.Cliente.IdRetaguarda = cliente.Codigo;
                    movimentacao.Cliente.TipoFrete = cliente.TipoFrete;


                    // Special characters are removed only when there is text, so a null or empty
                    // value is left as it is.
                    if (!string.IsNullOrEmpty(movimentacao.Observacoes))
                        movimentacao.Observacoes = UtilitarioTexto.RemoverCaracteresEspeciais(movimentacao.Observacoes);
                   
                  
                    FachadaMovimentacaoMbl fachadaMbl = new FachadaMovimentacaoMbl();
                    bool existeImportacao = fachadaMbl.VerificarImportacaoAnteriorDoPedido(movimentacao);
                    // Creation happens only when no earlier import of this order is found.
                    if (!existeImportacao)
                        new FachadaMovimentacaoMbl().Criar(movimentacao);

                }
                catch (Exception ex)
                {
                    _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao inserir dados de movimentações! " + ex.Message);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each version node is parsed and its type checked. A failure is logged and the loop goes
        /// on with the next node, since this method returns no result.
        /// </summary>
        private void insereVersao(XmlDocument doc, string inicioObjetoComunicacao)
        {
            XmlNodeList elemList = doc.GetElementsByTagName("VersaoProdutoJsonList");
            foreach (XmlNode node in elemList)
            {
                try
                {
                    string json = node.InnerXml;
                    json = json.Substring(25, json.Length - 25 - 3);

                    json = inicioObjetoComunicacao + "," + json;

                    ObjetoComunicacao objRetorno = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<VersaoProdutos>(json);

                    VersaoProdutos versao = objRetorno.ObjetoRetorno as VersaoProdutos;
                    if (versao == null)
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista da versão do aplicativo.");
                }
                catch (Exception ex)
                {
                    _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao inserir dados da verdão dos produtos!" + ex.Message);

                }
            }
        }

        private bool insereMotivosNaoVenda(XmlDocument doc, string inicioObjetoComunicacao)
        {
            XmlNodeList elemList = doc.GetElementsByTagName("MotivosNaoVendaMblJsonList");
            foreach (XmlNode node in elemList)
            {
                try
                {
                    string json = node.InnerXml;
                    json = json.Substring(25, json.Length - 25 - 3);

                    json = inicioObjetoComunicacao + "," + json;

                    ObjetoComunicacao objRetorno = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<MotivoNaoVendaCliente>(json);

                    MotivoNaoVendaCliente motivo = objRetorno.ObjetoRetorno as MotivoNaoVendaCliente;
                    if (motivo == null)
                    {
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista de motivos de não venda de clientes.");
                    }
                    motivo.SituacaoIntegracao = ESituacaoIntegracao.ImportadoMBLMDW;
                    // A client code of 0 means the device sent no stored code, so it is resolved
                    // by CPF/CNPJ. A non-zero code is kept as sent.
                    if (motivo.Cliente.Codigo == 0)
                    {
                        var cliente = new FachadaConsultaGenerica().LocalizeClienteMobilidadePorCpfOuCnpj(motivo.Cliente.Pessoa.CpfCnpj);
                        motivo.Cliente.Codigo = cliente.Codigo;
                    }
                    new FachadaMotivoNaoVendaClienteMbl().Criar(motivo);

                }
                catch (Exception ex)
                {
                    _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao inserir dados motivo não venda!" + ex.Message);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Creates or edits each client, matching by CPF/CNPJ. A false Status from the facade is
        /// logged with the facade's message and stops the section, just as an exception does.
        /// </summary>
        private bool insereClientes(XmlDocument doc, string inicioObjetoComunicacao)
        {
            Retorno retorno;
            XmlNodeList elemList = doc.GetElementsByTagName("ClientesMblJsonList");
            foreach (XmlNode node in elemList)
            {
                try
                {
                    string json = node.InnerXml;
                    json = json.Substring(25, json.Length - 25 - 3);

                    json = inicioObjetoComunicacao + "," + json;

                    ObjetoComunicacao objRetorno = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<ClienteMbl>(json);

                    ClienteMbl cliente = objRetorno.ObjetoRetorno as ClienteMbl;
                    if (cliente == null)
                    {
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista de clientes.");
                    }
                    cliente.SituacaoIntegracao = ESituacaoIntegracao.ImportadoMBLMDW;

                    if (!string.IsNullOrEmpty(cliente.Pessoa.RazaoSocial))
                        cliente.Pessoa.RazaoSocial = UtilitarioTexto.RemoverCaracteresEspeciais(cliente.Pessoa.RazaoSocial);

                    if (!string.IsNullOrEmpty(cliente.Pessoa.Nome))
                        cliente.Pessoa.Nome = UtilitarioTexto.RemoverCaracteresEspeciais(cliente.Pessoa.Nome);

                    if (!string.IsNullOrEmpty(cliente.Observacao))
                        cliente.Observacao = UtilitarioTexto.RemoverCaracteresEspeciais(cliente.Observacao);

                    // Null text fields become "" before NumeroRegistro's Length is read, so the
                    // truncation below never runs on null.
                    cliente.Pessoa.OrgaoEmissor = string.IsNullOrEmpty(cliente.Pessoa.OrgaoEmissor) ? "" : cliente.Pessoa.OrgaoEmissor;
                    cliente.Pessoa.NumeroRegistro = string.IsNullOrEmpty(cliente.Pessoa.NumeroRegistro) ? "" : cliente.Pessoa.NumeroRegistro;
                    // Cuts NumeroRegistro to at most 14 characters. A 16-character value keeps its
                    // first 14; a value of 14 or fewer is kept whole.
                    cliente.Pessoa.NumeroRegistro = cliente.Pessoa.NumeroRegistro.Length > 14 ? cliente.Pessoa.NumeroRegistro.Substring(0, 14) : cliente.Pessoa.NumeroRegistro;
                    cliente.Pessoa.InscricaoEstadual = string.IsNullOrEmpty(cliente.Pessoa.InscricaoEstadual) ? "" : cliente.Pessoa.InscricaoEstadual;

                    var consulta = new FachadaConsultaGenerica().LocalizeClienteMobilidadePorCpfOuCnpj(cliente.Pessoa.CpfCnpj);
                    // A code of 0 from the lookup means no stored client exists, so the client is
                    // created. Otherwise it is edited under the stored code.
                    if (consulta.Codigo == 0)
                    {
                        retorno = new FachadaCadastros().CriarCadClienteMobilidade(cliente);
                        if (!retorno.Status)
                        {
                            _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao inserir dados do cliente!" + retorno.Mensagem);
                            return false;
                        }
                    }
                    else //Alteração 
                    {
                        cliente.Codigo = consulta.Codigo;
                        retorno = new FachadaCadastros().EditarCadClienteMobilidade(cliente);
                        if (!retorno.Status)
                        {
                            _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao editar dados do cliente!" + retorno.Mensagem);
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao inserir dados do cliente!" + ex.Message);
                    return false;

                }
            }
            return true;
        }

        /// <summary>
        /// Resolves each agenda's client the same way as the no-sale section, parses its dates,
        /// then creates or edits the visit.
        /// </summary>
        private bool InsereAgenda(XmlDocument doc, string inicioObjetoComunicacao)
        {
            XmlNodeList elemList = doc.GetElementsByTagName("AgendasMblJsonList");
            foreach (XmlNode node in elemList)
            {
                try
                {
                    string json = node.InnerXml;
                    json = json.Substring(25, json.Length - 25 - 3);

                    json = inicioObjetoComunicacao + "," + json;

                    ObjetoComunicacao objRetorno = ConvertJson.ConvertaObjetoJsonEmObjetoComunicacao<AgendaVisita>(json);

                    AgendaVisita agendaVisita = objRetorno.ObjetoRetorno as AgendaVisita;
                    if (agendaVisita == null)
                    {
                        throw new Exception("Objeto inválido enviado no objeto de retorno. Esperada uma lista de agendamentos com clientes.");
                    }
                    if (agendaVisita.Cliente.Codigo == 0)
                    {
                        var cliente = new FachadaConsultaGenerica().LocalizeClienteMobilidadePorCpfOuCnpj(agendaVisita.Cliente.Pessoa.CpfCnpj);
                        agendaVisita.Cliente.Codigo = cliente.Codigo;
                    }

                    if (!string.IsNullOrEmpty(agendaVisita.Descricao))
                        agendaVisita.Descricao = UtilitarioTexto.RemoverCaracteresEspeciais(agendaVisita.Descricao);

                    if (!string.IsNullOrEmpty(agendaVisita.Observacoes))
                        agendaVisita.Observacoes = UtilitarioTexto.RemoverCaracteresEspeciais(agendaVisita.Observacoes);

                    // DateTime.Parse reads the text properties with the current culture. Text that
                    // does not parse throws, and the catch below stops the section.
                    agendaVisita._dataHoraAgendada = DateTime.Parse(agendaVisita.DataHoraAgendada);
                    agendaVisita._dataHoraVisita = DateTime.Parse(agendaVisita.DataHoraVisita);
                    agendaVisita.SituacaoIntegracao = ESituacaoIntegracao.ImportadoMBLMDW;

                    // A visit code of 0 is created; any other code edits the existing visit.
                    if (agendaVisita.Codigo == 0)
                    {
                        new FachadaRecursos().CriarAgendaVisita(agendaVisita);
                    }
                    else
                    {
                        new FachadaRecursos().EditarAgendaVisita(agendaVisita);
                    }

                }
                catch (Exception ex)
                {
                    _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao inserir dados da agenda!" + ex.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the lookup gives a non-null result with Status true. A null
        /// result or a false Status returns false with no log entry here; only exceptions are
        /// logged.
        /// </summary>
        private bool AutenticaAparelho(Aparelho aparelhoOrigem)
        {
            try
            {
                FachadaConsultaGenerica fachadaConsulta = new FachadaConsultaGenerica();
                var retorno = fachadaConsulta.LocalizePorChaveAutenticacao(aparelhoOrigem.ChaveAutenticacao);
                if (retorno != null)
                {
                    if (retorno.Status)
                    {

                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                _utilitarioLogXml.AdicionarItemNoLogImportacao("Falha!", "Falha ao autenticar o aparelho modelo: " + aparelhoOrigem.Modelo + ", Descrição:" + aparelhoOrigem.Descricao + ex.Message);
                return false;

            }
            return false;
        }

        /// <summary>
        /// Opens the file for writing and closes it at once. Any exception counts as in use, so a
        /// read-only file, or one without write permission, is skipped on every scan.
        /// </summary>
        public bool ArquivoEmUso(string caminhoArquivo)
        {
            try
            {
                using (File.OpenWrite(caminhoArquivo))
                {
                    return false;
                }
            }
            catch
            {
                return true;
            }
        }

    }
}
