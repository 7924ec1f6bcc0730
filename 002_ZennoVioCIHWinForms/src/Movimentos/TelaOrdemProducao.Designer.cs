using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZennoVio.Controladores.Configuracoes;
using ZennoVio.Controladores.Movimentos;
using ZennoVio.DominioProblema.Entidades;
using ZennoVio.DominioProblema.Enumeradores;
using ZennoVio.DominioProblema.Interfaces;
using ZennoVio.DominioProblema.Movimentos;
using ZennoVio.Utilitarios;

namespace ZennoVio.CIH_WinForms.Movimentos
{
    partial class TelaOrdemProducao
    {
        private IContainer components = null;
        private OrdemProducao ordemProducao;
        private ControladorOrdemProducao controlador = new ControladorOrdemProducao();
        private ControladorPermissao ctrlPermissao = new ControladorPermissao();
        private decimal QuantidadeAtual;
        private EComponenteProgresso eComp;

        private Panel panelTopo, panelBotoes;
        private TabControl tabOrdem;
        private TabPage tabPlano, tabMateriaPrima, tabProdutoIntermediario, tabRefugo, tabMaoDeObra, tabSimilares, tabSaidaPA, tabCustos, tabArvore;
        private TextBox txtCodigo, txtNumeroOP, txtCodigoEngenharia, txtCodigoLote, txtCodPlano, txtNomePlano, txtCodigoPA, txtNomePA, txtLoteMinimo, txtQuantidadeCarga, txtQtdePorCarga, txtQtdeTotal;
        private TextBox txtQuantidadeTotalSaidaPA, txtCustoTotalProducao, txtCustoPorProduto, txtMOCodigoOperador, txtMONomeOperador;
        private TextBox TxtCodigoRefugo, TxtNomeRefugo, TxtPercentualRefugo, TxtQuantidadeRefugo, txtCodigoMP, txtNomeMP, txtQuantidadeMP, txtCodigoPI, txtNomePI, txtQuantidadePI, txtCodigoProductSimilar, txtNomeProductSimilar;
        private MaskedTextBox mskCiclo;
        private ComboBox cbStatusOperacao, cbUnidadesPA, cbUnidadeMP, cbUnidadePI, cbUnidadeSimilar, CbUnidadeRefugo, cbComponente, cbMOComponente, cbCentroTrabalhoSaidaPA, cboTipoRefugo, cboTipoTratamentoRefugo;
        private CheckBox chkProducaoSequenciada;
        private DateTimePicker dtDataCriacao, dtDataEntrega;
        private Button BtnApontamento, btnApontarMPPorCarga, btnAddApontamentoPA, btnPausarProducao, btnConcluirProducao, btnSalvar, btnCancelar, btnAtualizarCusto, btnAddMP, BtnAddRefugo, btnAddPI, btnAddOperador, btnAddProdutoSimilar, btnPesquisar, btnSair, BtnLimparTela, btnImprimir;
        private ProgressBar PbProgressoOrdem;
        private Label lblMPAlternativa, lblDataHoraInicio, lblDataHoraConclusao, lblTempoGasto, lblTempoProduzindo;
        private TreeView TvOrdemProducao;
        private ContextMenuStrip contextMenuOP;
        private ToolStripMenuItem cmItemLancarApontamento, cmItemReimprimirEtiqueta;
        private BindingSource centrosTrabalhoBindingSource, produtoSimilarBindingSource, estacoesTrabalhoBindingSource, maquinasBindingSource, materiasPrimasBindingSource, produtosIntermediariosBindingSource, refugosBindingSource, maoDeObrasBindingSource;
        private DataGridView gridPPCentroTrabalho, gridPPEstacaoTrabalho, gridPPMaquina, gridMPCentroTrabalho, gridMPMateriaPrima, gridMPMateriaPrimaAlternativa, gridPICentroTrabalho, gridPIProdutoAcabado;
        private DataGridView gridRefCentroTrabalho, gridRefugo, gridMOCentroTrabalho, gridMOMaoDeObra, dataGridProductSimilar, gridCustos, gridSaidaPA;

        public TelaOrdemProducao()
        {
            InitializeComponent();
            cboTipoRefugo.DataSource = PreencherComboTipoRefugo();
            cboTipoTratamentoRefugo.DataSource = PreencherComboTipoTratamento();
            LimparTela();
        }

        private void InitializeComponent()
        {
            components = new Container();
            centrosTrabalhoBindingSource = new BindingSource(components) { DataSource = typeof(ICentroTrabalho) };
            produtoSimilarBindingSource = new BindingSource(components) { DataSource = typeof(ProdutoAcabado) };
            estacoesTrabalhoBindingSource = new BindingSource(components) { DataSource = typeof(IEstacaoTrabalho) };
            maquinasBindingSource = new BindingSource(components) { DataSource = typeof(IMaquina) };
            materiasPrimasBindingSource = new BindingSource(components) { DataSource = typeof(IMateriaPrima) };
            produtosIntermediariosBindingSource = new BindingSource(components) { DataSource = typeof(IProdutoAcabado) };
            refugosBindingSource = new BindingSource(components) { DataSource = typeof(IRefugo) };
            maoDeObrasBindingSource = new BindingSource(components) { DataSource = typeof(IMaoDeObra) };
            // The item grids follow the work centre current in any of the centre grids (they share
            // one binding source, so one currency).
            centrosTrabalhoBindingSource.CurrentChanged += new EventHandler(AtualizarItensCentroAtual);
            centrosTrabalhoBindingSource.ListChanged += new ListChangedEventHandler(AtualizarItensCentroAtual);

            SuspendLayout();
            Text = "Ordem de Produção";
            ClientSize = new Size(1180, 760);
            StartPosition = FormStartPosition.CenterScreen;
            Icon = Properties.Resources.Icone_Logo;
            KeyPreview = true;
            KeyDown += new KeyEventHandler(TelaOrdemProducao_KeyDown);
            KeyUp += new KeyEventHandler(TelaOrdemProducao_KeyUp);

            // Header
            panelTopo = new Panel { Dock = DockStyle.Top, Height = 178 };
            Rotulo(panelTopo, "Código", 8, 4); txtCodigo = Texto(panelTopo, "txtCodigo", 8, 20, 70); txtCodigo.Enabled = false;
            Rotulo(panelTopo, "Número OP", 86, 4); txtNumeroOP = Texto(panelTopo, "txtNumeroOP", 86, 20, 110);
            Rotulo(panelTopo, "Engenharia", 204, 4); txtCodigoEngenharia = Texto(panelTopo, "txtCodigoEngenharia", 204, 20, 80);
            txtCodigoEngenharia.KeyPress += new KeyPressEventHandler(txtCodigoEngenharia_KeyPress);
            Rotulo(panelTopo, "Lote Produção", 292, 4); txtCodigoLote = Texto(panelTopo, "txtCodigoLote", 292, 20, 90);
            txtCodigoLote.KeyPress += new KeyPressEventHandler(txtCodigoLote_KeyPress);
            Rotulo(panelTopo, "Plano", 390, 4); txtCodPlano = Texto(panelTopo, "txtCodPlano", 390, 20, 60);
            txtCodPlano.KeyPress += new KeyPressEventHandler(txtCodPlano_KeyPress);
            txtNomePlano = Texto(panelTopo, "txtNomePlano", 454, 20, 220); txtNomePlano.Enabled = false;
            Rotulo(panelTopo, "Ciclo", 682, 4);
            mskCiclo = new MaskedTextBox { Name = "mskCiclo", Mask = "0000:00:00", PromptChar = '0', TextMaskFormat = MaskFormat.IncludePromptAndLiterals, Location = new Point(682, 20), Size = new Size(90, 22) };
            panelTopo.Controls.Add(mskCiclo);
            Rotulo(panelTopo, "Status", 780, 4);
            cbStatusOperacao = Combo(panelTopo, "cbStatusOperacao", 780, 20, 200);
            // One item per EStatus value, in value order: the index is cast to the status and back.
            cbStatusOperacao.Items.AddRange(new object[] { "AGUARDANDO INÍCIO", "INICIADO", "CONCLUÍDO", "CANCELADO", "EM ANDAMENTO", "INICIADA COM PLANEJADO", "AGUARDANDO FECHAMENTO", "PAUSADO", "RETOMADA" });
            chkProducaoSequenciada = new CheckBox { Name = "chkProducaoSequenciada", Text = "Produção Sequenciada", Location = new Point(990, 20), AutoSize = true };
            panelTopo.Controls.Add(chkProducaoSequenciada);

            Rotulo(panelTopo, "Produto Acabado", 8, 48); txtCodigoPA = Texto(panelTopo, "txtCodigoPA", 8, 64, 90); txtCodigoPA.Enabled = false;
            txtNomePA = Texto(panelTopo, "txtNomePA", 102, 64, 260); txtNomePA.Enabled = false;
            Rotulo(panelTopo, "Unidade", 370, 48); cbUnidadesPA = Combo(panelTopo, "cbUnidadesPA", 370, 64, 180);
            Rotulo(panelTopo, "Lote Mínimo", 558, 48); txtLoteMinimo = Texto(panelTopo, "txtLoteMinimo", 558, 64, 90); txtLoteMinimo.Enabled = false;
            Rotulo(panelTopo, "Nº Cargas", 656, 48); txtQuantidadeCarga = Texto(panelTopo, "txtQuantidadeCarga", 656, 64, 110);
            txtQuantidadeCarga.KeyPress += new KeyPressEventHandler(txtQuantidadeCarga_KeyPress);
            txtQuantidadeCarga.Enter += new EventHandler(txtQuantidadeCarga_Enter);
            txtQuantidadeCarga.Leave += new EventHandler(txtQuantidadeCarga_Leave);
            Rotulo(panelTopo, "Qtde por Carga", 774, 48); txtQtdePorCarga = Texto(panelTopo, "txtQtdePorCarga", 774, 64, 100); txtQtdePorCarga.Enabled = false;
            Rotulo(panelTopo, "Qtde Total", 882, 48); txtQtdeTotal = Texto(panelTopo, "txtQtdeTotal", 882, 64, 100);
            txtQtdeTotal.KeyPress += new KeyPressEventHandler(txtQtdeTotal_KeyPress);
            Rotulo(panelTopo, "Data Criação", 8, 92);
            dtDataCriacao = new DateTimePicker { Name = "dtDataCriacao", Format = DateTimePickerFormat.Short, Location = new Point(8, 108), Size = new Size(110, 22) };
            Rotulo(panelTopo, "Data Entrega", 126, 92);
            dtDataEntrega = new DateTimePicker { Name = "dtDataEntrega", Format = DateTimePickerFormat.Short, Location = new Point(126, 108), Size = new Size(110, 22) };
            Rotulo(panelTopo, "Progresso", 244, 92);
            PbProgressoOrdem = new ProgressBar { Name = "PbProgressoOrdem", Location = new Point(244, 108), Size = new Size(430, 22) };
            panelTopo.Controls.AddRange(new Control[] { dtDataCriacao, dtDataEntrega, PbProgressoOrdem });
            Rotulo(panelTopo, "Início:", 8, 140); lblDataHoraInicio = Rotulo(panelTopo, "AGUARDANDO INÍCIO", 60, 140);
            Rotulo(panelTopo, "Conclusão:", 250, 140); lblDataHoraConclusao = Rotulo(panelTopo, "AGUARDANDO CONCLUSÃO", 320, 140);
            Rotulo(panelTopo, "Tempo Gasto:", 520, 140); lblTempoGasto = Rotulo(panelTopo, "", 605, 140);
            Rotulo(panelTopo, "Tempo Produzindo:", 780, 140); lblTempoProduzindo = Rotulo(panelTopo, "", 900, 140);

            // Tabs
            tabOrdem = new TabControl { Dock = DockStyle.Fill };
            tabPlano = Aba("Plano de Produção"); tabMateriaPrima = Aba("Matérias Primas"); tabProdutoIntermediario = Aba("Produtos Intermediários"); tabRefugo = Aba("Refugos");
            tabMaoDeObra = Aba("Mão de Obra"); tabSimilares = Aba("Produtos Similares"); tabSaidaPA = Aba("Saída P. Acabado"); tabCustos = Aba("Custos"); tabArvore = Aba("Resumo");

            gridPPCentroTrabalho = Grade(tabPlano, "gridPPCentroTrabalho", 4, 4, 1150, 170, centrosTrabalhoBindingSource,
                Coluna("Código", "Codigo", 70), Coluna("Cód. Mov.", "CodigoNoMovimento", 70), Coluna("Centro de Trabalho", "Nome", 220), Coluna("Tempo Produção", "TempoProducao", 110),
                Coluna("Custo Operação", "CustoOperacao", 110), Coluna("Saída P.A.", "SaidaPA", 70),
                Coluna("Estações", null, 70, o => ((ICentroTrabalho)o).EstacoesTrabalho.Count), Coluna("Máquinas", null, 70, o => ((ICentroTrabalho)o).Maquinas.Count),
                Coluna("Status", null, 100, o => NomeStatus(((ICentroTrabalho)o).Status)), Botao());
            gridPPEstacaoTrabalho = Grade(tabPlano, "gridPPEstacaoTrabalho", 4, 180, 570, 240, estacoesTrabalhoBindingSource,
                Coluna("Código", "Codigo", 60), Coluna("Cód. Mov.", "CodigoNoMovimento", 60), Coluna("Estação de Trabalho", "Nome", 150), Coluna("Tempo", "TempoProducao", 80),
                Coluna("Custo", "CustoOperacao", 70), Coluna("Custo/Hora", null, 70, o => CustoHora(((IEstacaoTrabalho)o).CustoOperacao, ((IEstacaoTrabalho)o).TempoProducao)),
                Coluna("Status", null, 90, o => NomeStatus(((IEstacaoTrabalho)o).Status)), Botao());
            gridPPMaquina = Grade(tabPlano, "gridPPMaquina", 580, 180, 574, 240, maquinasBindingSource,
                Coluna("Código", "Codigo", 60), Coluna("Cód. Mov.", "CodigoNoMovimento", 60), Coluna("Máquina", "Nome", 150), Coluna("Tempo", "TempoProducao", 80),
                Coluna("Custo", "CustoOperacao", 70), Coluna("Custo/Hora", null, 70, o => CustoHora(((IMaquina)o).CustoOperacao, ((IMaquina)o).TempoProducao)),
                Oculta(), Oculta(), Coluna("Status", null, 90, o => NomeStatus(((IMaquina)o).Status)), Botao());
            gridPPCentroTrabalho.CellContentClick += new DataGridViewCellEventHandler(gridPPCentroTrabalho_CellContentClick);
            gridPPEstacaoTrabalho.CellContentClick += new DataGridViewCellEventHandler(gridPPEstacaoTrabalho_CellContentClick);
            gridPPMaquina.CellContentClick += new DataGridViewCellEventHandler(gridPPMaquina_CellContentClick);
            gridPPCentroTrabalho.MouseClick += new MouseEventHandler(gridPPCentroTrabalho_MouseClick);
            gridPPEstacaoTrabalho.MouseClick += new MouseEventHandler(gridPPEstacaoTrabalho_MouseClick);
            gridPPMaquina.MouseClick += new MouseEventHandler(gridPPMaquina_MouseClick);

            // Raw materials
            gridMPCentroTrabalho = GradeCentros(tabMateriaPrima, "gridMPCentroTrabalho");
            gridMPCentroTrabalho.RowEnter += new DataGridViewCellEventHandler(gridMPCentroTrabalho_RowEnter);
            gridMPMateriaPrima = Grade(tabMateriaPrima, "gridMPMateriaPrima", 300, 4, 854, 300, materiasPrimasBindingSource,
                Coluna("Código", "Codigo", 90), Coluna("Cód. Mov.", "CodigoMPMov", 70), Coluna("Matéria Prima", "Nome", 220), Coluna("Quantidade", "Quantidade", 90),
                Coluna("Custo Unit.", "CustoUnitario", 80), Coluna("Status", null, 90, o => NomeStatus(((IMateriaPrima)o).Status)), Coluna("Custo Total", "CustoTotal", 90), Botao());
            gridMPMateriaPrima.CellContentClick += new DataGridViewCellEventHandler(gridMPMateriaPrima_CellContentClick);
            gridMPMateriaPrima.MouseClick += new MouseEventHandler(gridMPMateriaPrima_MouseClick);
            gridMPMateriaPrima.DoubleClick += new EventHandler(gridMPMateriaPrima_DoubleClick);
            gridMPMateriaPrima.KeyDown += new KeyEventHandler(gridMPMateriaPrima_KeyDown);
            lblMPAlternativa = Rotulo(tabMateriaPrima, "Matérias Primas Alternativas (Esc fecha)", 300, 310);
            gridMPMateriaPrimaAlternativa = Grade(tabMateriaPrima, "gridMPMateriaPrimaAlternativa", 300, 328, 600, 120, null, Coluna("Código", null, 90), Coluna("Matéria Prima", null, 250));
            gridMPMateriaPrimaAlternativa.KeyPress += new KeyPressEventHandler(gridMPMateriaPrimaAlternativa_KeyPress);
            gridMPMateriaPrimaAlternativa.Visible = false; lblMPAlternativa.Visible = false;
            Rotulo(tabMateriaPrima, "Matéria Prima", 4, 462); txtCodigoMP = Texto(tabMateriaPrima, "txtCodigoMP", 4, 478, 90);
            txtCodigoMP.KeyPress += new KeyPressEventHandler(txtCodigoMP_KeyPress);
            txtNomeMP = Texto(tabMateriaPrima, "txtNomeMP", 98, 478, 220); txtNomeMP.Enabled = false;
            Rotulo(tabMateriaPrima, "Unidade", 322, 462); cbUnidadeMP = Combo(tabMateriaPrima, "cbUnidadeMP", 322, 478, 160);
            Rotulo(tabMateriaPrima, "Quantidade", 486, 462); txtQuantidadeMP = Texto(tabMateriaPrima, "txtQuantidadeMP", 486, 478, 90);
            Rotulo(tabMateriaPrima, "Componente", 580, 462); cbComponente = Combo(tabMateriaPrima, "cbComponente", 580, 478, 260);
            btnAddMP = Botao(tabMateriaPrima, "btnAddMP", "Adicionar", 846, 474, btnAddMP_Click);
            btnApontarMPPorCarga = Botao(tabMateriaPrima, "btnApontarMPPorCarga", "Apontar MP por Carga", 940, 474, btnApontarMPPorCarga_Click);
            btnApontarMPPorCarga.Width = 150;

            // Intermediate products
            gridPICentroTrabalho = GradeCentros(tabProdutoIntermediario, "gridPICentroTrabalho");
            gridPIProdutoAcabado = Grade(tabProdutoIntermediario, "gridPIProdutoAcabado", 300, 4, 854, 440, produtosIntermediariosBindingSource,
                Coluna("Código", "Codigo", 90), Coluna("Cód. Mov.", "CodigoNoMovimento", 70), Coluna("Produto Intermediário", "Nome", 240),
                Coluna("Quantidade", "Quantidade", 90), Coluna("Custo Total", "CustoTotal", 90), Coluna("Status", null, 90, o => NomeStatus(((IProdutoAcabado)o).Status)), Botao());
            gridPIProdutoAcabado.CellContentClick += new DataGridViewCellEventHandler(gridPIProdutoAcabado_CellContentClick);
            gridPIProdutoAcabado.MouseClick += new MouseEventHandler(gridPIProdutoAcabado_MouseClick);
            gridPIProdutoAcabado.KeyDown += new KeyEventHandler(gridPIProdutoAcabado_KeyDown);
            Rotulo(tabProdutoIntermediario, "Produto Intermediário", 4, 462); txtCodigoPI = Texto(tabProdutoIntermediario, "txtCodigoPI", 4, 478, 90);
            txtCodigoPI.KeyPress += new KeyPressEventHandler(txtCodigoPI_KeyPress);
            txtNomePI = Texto(tabProdutoIntermediario, "txtNomePI", 98, 478, 220); txtNomePI.Enabled = false;
            Rotulo(tabProdutoIntermediario, "Unidade", 322, 462); cbUnidadePI = Combo(tabProdutoIntermediario, "cbUnidadePI", 322, 478, 160);
            Rotulo(tabProdutoIntermediario, "Quantidade", 486, 462); txtQuantidadePI = Texto(tabProdutoIntermediario, "txtQuantidadePI", 486, 478, 90);
            btnAddPI = Botao(tabProdutoIntermediario, "btnAddPI", "Adicionar", 584, 474, btnAddPI_Click);

            // Scrap
            gridRefCentroTrabalho = GradeCentros(tabRefugo, "gridRefCentroTrabalho");
            gridRefugo = Grade(tabRefugo, "gridRefugo", 300, 4, 854, 440, refugosBindingSource,
                Coluna("Código", "Codigo", 80), Coluna("Cód. Mov.", "CodigoNoMovimento", 70), Coluna("Refugo", "Nome", 200),
                Coluna("Quantidade", "Quantidade", 80), Coluna("Percentual", "Percentual", 70), Coluna("Custo Total", "CustoTotal", 80),
                Coluna("Status", null, 90, o => NomeStatus(((IRefugo)o).Status)), Coluna("Tipo", null, 90, o => ((Refugo)o).eTipoRefugo), Coluna("Tratamento", null, 80, o => ((Refugo)o).eTipoTratamento), Botao());
            gridRefugo.CellContentClick += new DataGridViewCellEventHandler(gridRefugo_CellContentClick);
            gridRefugo.MouseClick += new MouseEventHandler(gridRefugo_MouseClick);
            Rotulo(tabRefugo, "Refugo", 4, 462); TxtCodigoRefugo = Texto(tabRefugo, "TxtCodigoRefugo", 4, 478, 80);
            TxtCodigoRefugo.KeyPress += new KeyPressEventHandler(TxtCodigoRefugo_KeyPress);
            TxtNomeRefugo = Texto(tabRefugo, "TxtNomeRefugo", 88, 478, 200); TxtNomeRefugo.Enabled = false;
            Rotulo(tabRefugo, "Unidade", 292, 462); CbUnidadeRefugo = Combo(tabRefugo, "CbUnidadeRefugo", 292, 478, 150);
            Rotulo(tabRefugo, "Percentual", 446, 462); TxtPercentualRefugo = Texto(tabRefugo, "TxtPercentualRefugo", 446, 478, 80);
            TxtPercentualRefugo.Leave += new EventHandler(TxtPercentualRefugo_Leave);
            Rotulo(tabRefugo, "Quantidade", 530, 462); TxtQuantidadeRefugo = Texto(tabRefugo, "TxtQuantidadeRefugo", 530, 478, 80);
            TxtQuantidadeRefugo.Leave += new EventHandler(TxtQuantidadeRefugo_Leave);
            Rotulo(tabRefugo, "Tipo", 614, 462); cboTipoRefugo = Combo(tabRefugo, "cboTipoRefugo", 614, 478, 120);
            Rotulo(tabRefugo, "Tratamento", 738, 462); cboTipoTratamentoRefugo = Combo(tabRefugo, "cboTipoTratamentoRefugo", 738, 478, 100);
            BtnAddRefugo = Botao(tabRefugo, "BtnAddRefugo", "Adicionar", 846, 474, BtnAddRefugo_Click);

            // Labour
            gridMOCentroTrabalho = GradeCentros(tabMaoDeObra, "gridMOCentroTrabalho");
            gridMOCentroTrabalho.RowEnter += new DataGridViewCellEventHandler(gridMOCentroTrabalho_RowEnter);
            gridMOMaoDeObra = Grade(tabMaoDeObra, "gridMOMaoDeObra", 300, 4, 854, 440, maoDeObrasBindingSource,
                Coluna("Componente", "NomeComponente", 200), Coluna("Operador", "CodigoOperador", 70),
                Coluna("Nome Operador", "NomeOperador", 200), Coluna("Horas", "HorasTrabalhadas", 90), Coluna("Custo/Hora", "CustoHora", 80), Coluna("Custo", "CustoMaoDeObra", 90));
            gridMOMaoDeObra.KeyDown += new KeyEventHandler(gridMOMaoDeObra_KeyDown);
            Rotulo(tabMaoDeObra, "Componente", 4, 462); cbMOComponente = Combo(tabMaoDeObra, "cbMOComponente", 4, 478, 280);
            Rotulo(tabMaoDeObra, "Operador", 290, 462); txtMOCodigoOperador = Texto(tabMaoDeObra, "txtMOCodigoOperador", 290, 478, 80);
            txtMOCodigoOperador.KeyPress += new KeyPressEventHandler(txtMOCodigoOperador_KeyPress);
            txtMONomeOperador = Texto(tabMaoDeObra, "txtMONomeOperador", 374, 478, 240); txtMONomeOperador.Enabled = false;
            btnAddOperador = Botao(tabMaoDeObra, "btnAddOperador", "Adicionar", 620, 474, btnAddOperador_Click);

            // Similar products
            dataGridProductSimilar = Grade(tabSimilares, "dataGridProductSimilar", 4, 4, 700, 440, produtoSimilarBindingSource,
                Coluna("Código", "Codigo", 100), Coluna("Produto Similar", "Nome", 300), Coluna("Status", null, 100, o => NomeStatus(((ProdutoAcabado)o).Status)));
            dataGridProductSimilar.KeyDown += new KeyEventHandler(dataGridProductSimilar_KeyDown);
            Rotulo(tabSimilares, "Produto Similar", 4, 462); txtCodigoProductSimilar = Texto(tabSimilares, "txtCodigoProductSimilar", 4, 478, 90);
            txtCodigoProductSimilar.KeyPress += new KeyPressEventHandler(txtCodigoProductSimilar_KeyPress);
            txtNomeProductSimilar = Texto(tabSimilares, "txtNomeProductSimilar", 98, 478, 240); txtNomeProductSimilar.Enabled = false;
            Rotulo(tabSimilares, "Unidade", 342, 462); cbUnidadeSimilar = Combo(tabSimilares, "cbUnidadeSimilar", 342, 478, 160);
            btnAddProdutoSimilar = Botao(tabSimilares, "btnAddProdutoSimilar", "Adicionar", 510, 474, btnAddProdutoSimilar_Click);

            // Finished-goods output
            gridSaidaPA = Grade(tabSaidaPA, "gridSaidaPA", 4, 4, 1150, 440, null,
                Coluna("Apontamento", null, 100), Coluna("Data", null, 90), Coluna("Hora", null, 80), Coluna("Produto", null, 90), Coluna("Nome", null, 240),
                Coluna("Unidade", null, 80), Coluna("Quantidade", null, 100), Coluna("Lote", null, 110), Coluna("Peso Líq./Un.", null, 100));
            gridSaidaPA.MouseClick += new MouseEventHandler(gridSaidaPA_MouseClick);
            Rotulo(tabSaidaPA, "Centro de Trabalho de Saída", 4, 462); cbCentroTrabalhoSaidaPA = Combo(tabSaidaPA, "cbCentroTrabalhoSaidaPA", 4, 478, 260);
            btnAddApontamentoPA = Botao(tabSaidaPA, "btnAddApontamentoPA", "Apontar Saída", 270, 474, btnAddApontamentoPA_Click);
            btnAddApontamentoPA.Width = 110;
            Rotulo(tabSaidaPA, "Quantidade Total", 400, 462); txtQuantidadeTotalSaidaPA = Texto(tabSaidaPA, "txtQuantidadeTotalSaidaPA", 400, 478, 120); txtQuantidadeTotalSaidaPA.Enabled = false;

            // Costs
            gridCustos = Grade(tabCustos, "gridCustos", 4, 4, 1150, 440, null,
                Coluna("Componente", null, 130), Coluna("Código", null, 90), Coluna("Nome", null, 260), Coluna("Quantidade", null, 110),
                Coluna("Custo", null, 110), Coluna("Qtde Prevista", null, 110), Coluna("Custo Previsto", null, 110));
            Rotulo(tabCustos, "Custo Total", 4, 462); txtCustoTotalProducao = Texto(tabCustos, "txtCustoTotalProducao", 4, 478, 120); txtCustoTotalProducao.Enabled = false;
            Rotulo(tabCustos, "Custo por Produto", 130, 462); txtCustoPorProduto = Texto(tabCustos, "txtCustoPorProduto", 130, 478, 120); txtCustoPorProduto.Enabled = false;
            btnAtualizarCusto = Botao(tabCustos, "btnAtualizarCusto", "Atualizar Custos", 260, 474, btnAtualizarCusto_Click);
            btnAtualizarCusto.Width = 120;

            TvOrdemProducao = new TreeView { Name = "TvOrdemProducao", Dock = DockStyle.Fill };
            tabArvore.Controls.Add(TvOrdemProducao);

            // Buttons
            panelBotoes = new Panel { Dock = DockStyle.Bottom, Height = 48, BackColor = Color.FromArgb(0, 174, 219) };
            btnPesquisar = Botao(panelBotoes, "btnPesquisar", "Pesquisar (F1)", 4, 6, btnPesquisar_Click);
            btnImprimir = Botao(panelBotoes, "btnImprimir", "Imprimir (F2)", 118, 6, btnImprimir_Click);
            btnCancelar = Botao(panelBotoes, "btnCancelar", "Cancelar (F3)", 232, 6, btnCancelar_Click);
            BtnLimparTela = Botao(panelBotoes, "BtnLimparTela", "Limpar (F4)", 346, 6, BtnLimparTela_Click);
            BtnApontamento = Botao(panelBotoes, "BtnApontamento", "Apontamento", 460, 6, BtnApontamento_Click);
            btnSalvar = Botao(panelBotoes, "btnSalvar", "Salvar (F6)", 574, 6, btnSalvar_Click);
            btnConcluirProducao = Botao(panelBotoes, "btnConcluirProducao", "Concluir Produção", 688, 6, btnConcluirProducao_Click);
            btnPausarProducao = Botao(panelBotoes, "btnPausarProducao", "Pausar Produção", 802, 6, btnPausarProducao_Click);
            btnSair = Botao(panelBotoes, "btnSair", "Sair (F10)", 1060, 6, btnSair_Click);
            foreach (Control botao in panelBotoes.Controls)
            {
                botao.Size = new Size(110, 36);
                botao.ForeColor = Color.White;
            }
            btnPausarProducao.Enabled = false;
            btnConcluirProducao.Enabled = false;

            contextMenuOP = new ContextMenuStrip(components);
            cmItemLancarApontamento = new ToolStripMenuItem("Lançar Apontamento", null, new EventHandler(cmItemLancarApontamento_Click));
            cmItemReimprimirEtiqueta = new ToolStripMenuItem("Reimprimir Etiqueta", null, new EventHandler(cmItemReimprimirEtiqueta_Click));
            contextMenuOP.Items.AddRange(new ToolStripItem[] { cmItemLancarApontamento, cmItemReimprimirEtiqueta });

            Controls.Add(tabOrdem);
            Controls.Add(panelTopo);
            Controls.Add(panelBotoes);
            ResumeLayout(false);
        }

        #region Montagem da tela

        private static Label Rotulo(Control pai, string texto, int x, int y)
        {
            Label rotulo = new Label { Text = texto, Location = new Point(x, y), AutoSize = true };
            pai.Controls.Add(rotulo);
            return rotulo;
        }

        private static TextBox Texto(Control pai, string nome, int x, int y, int largura)
        {
            TextBox texto = new TextBox { Name = nome, Location = new Point(x, y), Size = new Size(largura, 22) };
            pai.Controls.Add(texto);
            return texto;
        }

        private static ComboBox Combo(Control pai, string nome, int x, int y, int largura)
        {
            ComboBox combo = new ComboBox { Name = nome, DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(x, y), Size = new Size(largura, 22) };
            pai.Controls.Add(combo);
            return combo;
        }

        private static Button Botao(Control pai, string nome, string texto, int x, int y, EventHandler clique)
        {
            Button botao = new Button { Name = nome, Text = texto, Location = new Point(x, y), Size = new Size(90, 28), UseVisualStyleBackColor = true };
            botao.Click += clique;
            pai.Controls.Add(botao);
            return botao;
        }

        private TabPage Aba(string texto)
        {
            TabPage aba = new TabPage(texto);
            tabOrdem.TabPages.Add(aba);
            return aba;
        }

        private static DataGridViewColumn Coluna(string titulo, string propriedade, int largura, Func<object, object> valor = null)
        {
            // A column without a property takes its value from "valor" (the grids run in virtual
            // mode for those columns).
            return new DataGridViewTextBoxColumn { HeaderText = titulo, DataPropertyName = propriedade ?? "", Width = largura, Tag = valor, ReadOnly = propriedade == null };
        }

        private static DataGridViewColumn Oculta()
        {
            return new DataGridViewTextBoxColumn { Visible = false };
        }

        private static DataGridViewColumn Botao()
        {
            return new DataGridViewButtonColumn { HeaderText = "Controles", Text = "Controles", UseColumnTextForButtonValue = true, Width = 70 };
        }

        private DataGridView Grade(Control pai, string nome, int x, int y, int largura, int altura, BindingSource fonte, params DataGridViewColumn[] colunas)
        {
            DataGridView grade = new DataGridView
            {
                Name = nome, Location = new Point(x, y), Size = new Size(largura, altura), AutoGenerateColumns = false, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersWidth = 24
            };
            grade.Columns.AddRange(colunas);
            if (fonte != null)
            {
                grade.VirtualMode = true;
                grade.CellValueNeeded += new DataGridViewCellValueEventHandler(ValorColunaCalculada);
                grade.DataSource = fonte;
            }
            // A right click makes the clicked row the current one, so the context menu acts on it.
            grade.CellMouseDown += new DataGridViewCellMouseEventHandler(SelecionarLinhaClicada);
            pai.Controls.Add(grade);
            return grade;
        }

        private DataGridView GradeCentros(Control pai, string nome)
        {
            return Grade(pai, nome, 4, 4, 290, 440, centrosTrabalhoBindingSource, Coluna("Código", "Codigo", 60), Coluna("Centro de Trabalho", "Nome", 180));
        }

        private void ValorColunaCalculada(object sender, DataGridViewCellValueEventArgs e)
        {
            DataGridView grade = (DataGridView)sender;
            Func<object, object> valor = grade.Columns[e.ColumnIndex].Tag as Func<object, object>;
            object item = e.RowIndex < grade.Rows.Count ? grade.Rows[e.RowIndex].DataBoundItem : null;
            if (valor != null && item != null)
                e.Value = valor(item);
        }

        private static void SelecionarLinhaClicada(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView grade = (DataGridView)sender;
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0 && grade.Columns[e.ColumnIndex].Visible)
                grade.CurrentCell = grade.Rows[e.RowIndex].Cells[e.ColumnIndex];
        }

        /// <summary>The status text the grids show and the screen compares ("EmAndamento", "Retomada", "Concluido").</summary>
        private static string NomeStatus(EStatus status)
        {
            switch (status)
            {
                case EStatus.Criado: return "Criado";
                case EStatus.Iniciado: return "Iniciado";
                case EStatus.Emandamento: return "EmAndamento";
                case EStatus.Pausada: return "Pausada";
                case EStatus.Retomada: return "Retomada";
                case EStatus.Concluido: return "Concluido";
                case EStatus.Cancelado: return "Cancelado";
                default: return status.ToString();
            }
        }

        private static object CustoHora(decimal custo, string tempo)
        {
            double horas = UtlFormatacao.ConverteParaTimeSpan(tempo).TotalHours;
            return horas > 0 ? (custo / (decimal)horas).ToString(UtlFormatacao.FormatoCasasDecimais(ECasasDecimais.QUATRO)) : "0";
        }

        private void AtualizarItensCentroAtual(object sender, EventArgs e)
        {
            // Position, not Current: Current throws while the list is being replaced.
            int posicao = centrosTrabalhoBindingSource.Position;
            ICentroTrabalho centro = posicao >= 0 && posicao < centrosTrabalhoBindingSource.List.Count ? centrosTrabalhoBindingSource.List[posicao] as ICentroTrabalho : null;
            Vincular(estacoesTrabalhoBindingSource, centro == null ? null : centro.EstacoesTrabalho, typeof(IEstacaoTrabalho));
            Vincular(maquinasBindingSource, centro == null ? null : centro.Maquinas, typeof(IMaquina));
            Vincular(materiasPrimasBindingSource, centro == null ? null : centro.MateriasPrimas, typeof(IMateriaPrima));
            Vincular(produtosIntermediariosBindingSource, centro == null ? null : centro.ProdutosIntermediarios, typeof(IProdutoAcabado));
            Vincular(refugosBindingSource, centro == null ? null : centro.Refugos, typeof(IRefugo));
            Vincular(maoDeObrasBindingSource, centro == null ? null : centro.MaoDeObras, typeof(IMaoDeObra));
        }

        private static void Vincular(BindingSource fonte, object lista, Type tipo)
        {
            fonte.DataSource = lista ?? tipo;
            fonte.ResetBindings(false);
        }

        #endregion
    }
}
