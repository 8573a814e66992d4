/*
 * Shows the stored report records of the selected function in a grid and lets the user view,
 * delete, export as a text log, or re-comment one record at a time. After construction, Initialize
 * must run before any handler fires, because it connects the function selection, the PDS manager
 * and the report manager to the grid. recordCollection is shared by every handler, and a grid row
 * index is used directly as an index into it, which holds because the grid is bound to that same
 * collection. Each button forwards to its context menu entry, and every handler catches its own
 * exceptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.PCM.PCMInterfaces;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Utility.Logging;

namespace DRAVEVIO.PCM.Tools.GIT.UI;

internal class AuditingControl : UserControl
{
	private ReportManager reportManager;

	private FunctionSelection functionSelection;

	/// <summary>
	/// Records bound to the grid; null means the next bind fetches them again for the selected
	/// function. Grid row n is record n.
	/// </summary>
	private SortableBindingCollection<ReportRecord> recordCollection;

	private PDSManager pDSManager;

	/// <summary>
	/// Kept so the F1 handling can look up the help provider for this navigator object.
	/// </summary>
	private IPCMNavigatorStructureObject selectedNSO;

	/// <summary>
	/// Owns the context menu and the tooltip, so Dispose releases them together with the control.
	/// </summary>
	private IContainer components;

	private DataGridView dataGridView;

	private DataGridViewTextBoxColumn createrNameColumn;

	private DataGridViewTextBoxColumn timeStampColumn;

	private DataGridViewTextBoxColumn reportTypeColumn;

	private DataGridViewTextBoxColumn commentColumn;

	private ContextMenuStrip contextMenuStrip;

	private ToolStripMenuItem viewReportToolStripMenuItem;

	private ToolStripMenuItem deleteToolStripMenuItem;

	private ToolStripMenuItem generateLogToolStripMenuItem;

	private ToolStripMenuItem editCommentToolStripMenuItem;

	private Button deleteButton;

	private Button generateLogButton;

	private Button viewReportButton;

	private ToolTip auditingToolTip;

	internal AuditingControl()
	{
		InitializeComponent();
		// Only the four designer columns are shown; each takes its value from a record property
		// named by its DataPropertyName.
		dataGridView.AutoGenerateColumns = false;
	}

	/// <summary>
	/// Binds no records itself, so the grid stays empty until the selected function or the report
	/// data changes.
	/// </summary>
	internal void Initialize(IPCMNavigatorStructureObject selectedNso)
	{
		selectedNSO = selectedNso;
		functionSelection = FunctionSelection.GetFunctionSelection(selectedNso);
		functionSelection.SelectedFunctionChanged += functionSelection_SelectedFunctionChanged;
		pDSManager = PDSManager.GetPDSManager(selectedNso);
		pDSManager.ReportDataChanged += pDSManager_ReportDataChanged;
		reportManager = new ReportManager(selectedNso);
		dataGridView.CellValueChanged += dataGridView_CellValueChanged;
		dataGridView.CellMouseClick += dataGridView_CellMouseClick;
		dataGridView.CellDoubleClick += dataGridView_CellDoubleClick;
		dataGridView.RowEnter += dataGridView_RowEnter;
		// The buttons start disabled because no records are bound yet.
		generateLogButton.Enabled = false;
		deleteButton.Enabled = false;
		viewReportButton.Enabled = false;
	}

	/// <summary>
	/// On F1 the help topic follows the focused button, with the general auditing page as the
	/// fallback. The key is then passed to the base in every case, so its normal processing
	/// continues.
	/// </summary>
	protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
	{
		try
		{
			if (keyData == Keys.F1)
			{
				if (generateLogButton == ActiveControl)
				{
					GITHelpProvider.GetGITHelpProvider(selectedNSO).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.AUDITING.GENERATELOG.html", HelpNavigator.Topic, true);
				}
				else if (deleteButton == ActiveControl)
				{
					GITHelpProvider.GetGITHelpProvider(selectedNSO).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.AUDITING.DELETEREPORT.html", HelpNavigator.Topic, true);
				}
				else if (viewReportButton == ActiveControl)
				{
					GITHelpProvider.GetGITHelpProvider(selectedNSO).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.AUDITING.VIEWREPORT.html", HelpNavigator.Topic, true);
				}
				else
				{
					GITHelpProvider.GetGITHelpProvider(selectedNSO).SetHelpParameters(this, "DRAVEVIO.PCM.TOOLS.ICT.AUDITING.html", HelpNavigator.Topic, true);
				}
			}
		}
		catch (Exception ex)
		{
			// Two PCMToolException objects are built from the failure and discarded: the message
			// at Debug and the full text at Error. Every handler below repeats this pair, and none
			// rethrows, so no failure leaves a handler.
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
		return base.ProcessCmdKey(ref msg, keyData);
	}

	/// <summary>
	/// Rebinds the grid and sets the three buttons from the record count: 3 records enable all of
	/// them, while 0 records or no collection disable them. A cached list is reused unless the
	/// caller cleared it first.
	/// </summary>
	private void BindDataGridViewWithRecord()
	{
		// Clearing the data source first makes the grid rebuild its rows even when the same
		// collection is assigned again.
		dataGridView.DataSource = null;
		if (recordCollection == null)
		{
			recordCollection = pDSManager.GetRecordCollection(functionSelection.SelectedFunction);
		}
		if (recordCollection != null)
		{
			dataGridView.DataSource = recordCollection;
			if (recordCollection.Count > 0)
			{
				generateLogButton.Enabled = true;
				deleteButton.Enabled = true;
				viewReportButton.Enabled = true;
			}
			else
			{
				generateLogButton.Enabled = false;
				deleteButton.Enabled = false;
				viewReportButton.Enabled = false;
			}
		}
		else
		{
			// A function with no stored collection has no records either.
			generateLogButton.Enabled = false;
			deleteButton.Enabled = false;
			viewReportButton.Enabled = false;
		}
	}

	private void pDSManager_ReportDataChanged(object sender, EventArgs e)
	{
		try
		{
			// The saved records are read back, so the grid shows what was stored and not the
			// reading lists that the next measurement goes on filling.
			recordCollection = null;
			BindDataGridViewWithRecord();
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void dataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
	{
		try
		{
			// Installation reports have no exportable log, so both the button and the menu entry
			// are disabled for them.
			if (recordCollection[e.RowIndex].ReportType == GITReportType.Installation)
			{
				generateLogButton.Enabled = false;
				// Items[2] is the generate log entry only because of the order in which
				// InitializeComponent adds the menu items; reordering them breaks this.
				contextMenuStrip.Items[2].Enabled = false;
			}
			else
			{
				generateLogButton.Enabled = true;
				contextMenuStrip.Items[2].Enabled = true;
			}
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void functionSelection_SelectedFunctionChanged(object sender, EventArgs e)
	{
		try
		{
			// No function (None) keeps the previous list; the grid is not rebound for it.
			if (functionSelection.SelectedFunction != FunctionBlock.None)
			{
				// The list is fetched here instead of being cleared, so the bind reuses it and
				// fetches again only if this returned null.
				recordCollection = pDSManager.GetRecordCollection(functionSelection.SelectedFunction);
				BindDataGridViewWithRecord();
			}
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		try
		{
			// Negative indexes mean a header was double-clicked, and those clicks are ignored.
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
			{
				dataGridView.Rows[e.RowIndex].Selected = true;
				// The wait cursor is reset in finally, even if opening the report fails.
				base.Cursor = Cursors.WaitCursor;
				reportManager.ShowReport(recordCollection[e.RowIndex]);
			}
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
		finally
		{
			base.Cursor = Cursors.Default;
		}
	}

	private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
	{
		try
		{
			// Only a right click on a data cell opens the menu. The row is selected first so that
			// menu actions, which read SelectedRows[0], act on the clicked record.
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Right)
			{
				dataGridView.ClearSelection();
				dataGridView.Rows[e.RowIndex].Selected = true;
				Rectangle cellDisplayRectangle = dataGridView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, cutOverflow: true);
				// e.X and e.Y are relative to the cell, so the cell offset is added: a cell at
				// Left 120, Top 44 clicked at (10, 5) puts the menu at (130, 49) in grid
				// coordinates.
				contextMenuStrip.Show(dataGridView, new Point(cellDisplayRectangle.Left + e.X, cellDisplayRectangle.Top + e.Y));
			}
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	/// <summary>
	/// Edits the selected comment by switching the grid to programmatic edit mode, writing the
	/// displayed text back as the cell value and committing it.
	/// </summary>
	private void editCommentToolStripMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			dataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
			dataGridView.BeginEdit(selectAll: false);
			// Cells[3] is the comment column because of the column order in InitializeComponent,
			// and it is the only column not set read-only.
			dataGridView.Rows[dataGridView.SelectedRows[0].Index].Cells[3].Value = dataGridView.Rows[dataGridView.SelectedRows[0].Index].Cells[3].FormattedValue;
			dataGridView.Rows[dataGridView.SelectedRows[0].Index].Cells[3].Selected = true;
			dataGridView.CommitEdit(DataGridViewDataErrorContexts.LeaveControl);
			dataGridView.Refresh();
			// EditOnEnter is restored so that a click on a comment cell starts editing directly
			// again.
			dataGridView.EditMode = DataGridViewEditMode.EditOnEnter;
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void viewReportToolStripMenuItem_Click(object sender, EventArgs e)
	{
		base.Cursor = Cursors.WaitCursor;
		try
		{
			// With MultiSelect off and full-row selection, SelectedRows[0] is the one selected
			// record.
			if (recordCollection != null && recordCollection.Count > 0)
			{
				reportManager.ShowReport(recordCollection[dataGridView.SelectedRows[0].Index]);
			}
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
		finally
		{
			base.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Removes the selected record only after the user answers Yes, then passes the shortened list
	/// to the PDS manager to store.
	/// </summary>
	private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			if (recordCollection != null && recordCollection.Count > 0 && GITMessageBox.Show(Dyn_Resources.CONFIRM_DELETE_MSG, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				recordCollection.RemoveAt(dataGridView.SelectedRows[0].Index);
				pDSManager.UpdateRecordCollection(recordCollection);
				// When the last record is gone (1 record before the delete, 0 after), all three
				// buttons are disabled.
				if (recordCollection.Count == 0)
				{
					generateLogButton.Enabled = false;
					deleteButton.Enabled = false;
					viewReportButton.Enabled = false;
				}
			}
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void generateLogToolStripMenuItem_Click(object sender, EventArgs e)
	{
		base.Cursor = Cursors.WaitCursor;
		try
		{
			if (recordCollection != null && recordCollection.Count > 0)
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.Title = Dyn_Resources.SAVE_FILE_DIALOG_CAPTION_TEXT;
				saveFileDialog.Filter = "Text file (*.txt)|*.txt";
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// The logger is chosen for the selected record, and the chosen path is then
					// shown to the user followed by a period.
					AuditingDataLogger.GetLogger(recordCollection[dataGridView.SelectedRows[0].Index]).GenerateLog(recordCollection[dataGridView.SelectedRows[0].Index], saveFileDialog.FileName, functionSelection.SelectedFunctionName);
					GITMessageBox.Show(Dyn_Resources.CONFIRM_LOG_FILE_GENERATED_MSG + " " + saveFileDialog.FileName + ".", Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				saveFileDialog.Dispose();
			}
		}
		catch (IOException ex)
		{
			// File errors are shown to the user in a message box, while other failures are only
			// recorded.
			_ = new PCMToolException(ex.StackTrace, Category.Debug);
			GITMessageBox.Show(ex.Message, Dyn_Resources.GITMESSAGEBOX_CAPTION_TEXT, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		catch (Exception ex2)
		{
			_ = new PCMToolException(ex2.Message, Category.Debug);
			_ = new PCMToolException(ex2.ToString(), Category.Error);
		}
		finally
		{
			base.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// The queued lambda reads recordCollection when it runs, not when it is queued, so it stores
	/// whichever list is current at that moment.
	/// </summary>
	private void dataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
	{
		try
		{
			// Storing the collection rebinds the grid; Mono's grid commits a still open edit again on
			// a rebind, so the collection is stored once the edit has ended.
			BeginInvoke(new MethodInvoker(() => pDSManager.UpdateRecordCollection(recordCollection)));
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	/// <summary>
	/// The three buttons forward to their menu entries, so the checks and the delete confirmation
	/// live in one place.
	/// </summary>
	private void deleteButton_Click(object sender, EventArgs e)
	{
		try
		{
			deleteToolStripMenuItem.PerformClick();
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void generateLogButton_Click(object sender, EventArgs e)
	{
		try
		{
			generateLogToolStripMenuItem.PerformClick();
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void viewReportButton_Click(object sender, EventArgs e)
	{
		try
		{
			viewReportToolStripMenuItem.PerformClick();
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void dataGridView_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
	{
		try
		{
			// The grid's own row removal is cancelled and replaced by the confirmed delete, which
			// also stores the change.
			e.Cancel = true;
			deleteToolStripMenuItem.PerformClick();
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	private void dataGridView_KeyDown(object sender, KeyEventArgs e)
	{
		try
		{
			// Enter opens the selected record's report. The selection and count checks keep an
			// empty grid from indexing the list.
			if (dataGridView.SelectedRows.Count > 0 && e.KeyCode == Keys.Return && recordCollection != null && recordCollection.Count > 0)
			{
				reportManager.ShowReport(recordCollection[dataGridView.SelectedRows[0].Index]);
				e.Handled = true;
			}
		}
		catch (Exception ex)
		{
			_ = new PCMToolException(ex.Message, Category.Debug);
			_ = new PCMToolException(ex.ToString(), Category.Error);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer setup: no rows can be added and one full row is selected at a time. Columns are
	/// bound by property name in the order creator, time stamp, report type, comment. The time
	/// stamp uses the short general date-time format "g". Menu entries are added as view, delete,
	/// generate log, edit comment.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditingControl));
		System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
		this.dataGridView = new System.Windows.Forms.DataGridView();
		this.createrNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.timeStampColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.reportTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.commentColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
		this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.viewReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.generateLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.editCommentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.deleteButton = new System.Windows.Forms.Button();
		this.generateLogButton = new System.Windows.Forms.Button();
		this.viewReportButton = new System.Windows.Forms.Button();
		this.auditingToolTip = new System.Windows.Forms.ToolTip(this.components);
		((System.ComponentModel.ISupportInitialize)this.dataGridView).BeginInit();
		this.contextMenuStrip.SuspendLayout();
		this.SuspendLayout();
		this.dataGridView.AllowUserToAddRows = false;
		resources.ApplyResources(this.dataGridView, "dataGridView");
		this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGridView.Columns.AddRange(this.createrNameColumn, this.timeStampColumn, this.reportTypeColumn, this.commentColumn);
		this.dataGridView.MultiSelect = false;
		this.dataGridView.Name = "dataGridView";
		this.dataGridView.RowHeadersVisible = false;
		this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
		this.dataGridView.ShowCellToolTips = false;
		this.auditingToolTip.SetToolTip(this.dataGridView, resources.GetString("dataGridView.ToolTip"));
		this.dataGridView.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(dataGridView_UserDeletingRow);
		this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(dataGridView_KeyDown);
		this.createrNameColumn.DataPropertyName = "CreatorName";
		resources.ApplyResources(this.createrNameColumn, "createrNameColumn");
		this.createrNameColumn.Name = "createrNameColumn";
		this.createrNameColumn.ReadOnly = true;
		this.timeStampColumn.DataPropertyName = "TimeStamp";
		dataGridViewCellStyle.Format = "g";
		dataGridViewCellStyle.NullValue = null;
		this.timeStampColumn.DefaultCellStyle = dataGridViewCellStyle;
		resources.ApplyResources(this.timeStampColumn, "timeStampColumn");
		this.timeStampColumn.Name = "timeStampColumn";
		this.timeStampColumn.ReadOnly = true;
		this.reportTypeColumn.DataPropertyName = "ReportType";
		resources.ApplyResources(this.reportTypeColumn, "reportTypeColumn");
		this.reportTypeColumn.Name = "reportTypeColumn";
		this.reportTypeColumn.ReadOnly = true;
		this.commentColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
		this.commentColumn.DataPropertyName = "Comment";
		resources.ApplyResources(this.commentColumn, "commentColumn");
		this.commentColumn.Name = "commentColumn";
		this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[4] { this.viewReportToolStripMenuItem, this.deleteToolStripMenuItem, this.generateLogToolStripMenuItem, this.editCommentToolStripMenuItem });
		this.contextMenuStrip.Name = "contextMenuStrip1";
		resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
		this.viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
		resources.ApplyResources(this.viewReportToolStripMenuItem, "viewReportToolStripMenuItem");
		this.viewReportToolStripMenuItem.Click += new System.EventHandler(viewReportToolStripMenuItem_Click);
		this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
		resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
		this.deleteToolStripMenuItem.Click += new System.EventHandler(deleteToolStripMenuItem_Click);
		this.generateLogToolStripMenuItem.Name = "generateLogToolStripMenuItem";
		resources.ApplyResources(this.generateLogToolStripMenuItem, "generateLogToolStripMenuItem");
		this.generateLogToolStripMenuItem.Click += new System.EventHandler(generateLogToolStripMenuItem_Click);
		this.editCommentToolStripMenuItem.Name = "editCommentToolStripMenuItem";
		resources.ApplyResources(this.editCommentToolStripMenuItem, "editCommentToolStripMenuItem");
		this.editCommentToolStripMenuItem.Click += new System.EventHandler(editCommentToolStripMenuItem_Click);
		resources.ApplyResources(this.deleteButton, "deleteButton");
		this.deleteButton.Name = "deleteButton";
		this.auditingToolTip.SetToolTip(this.deleteButton, resources.GetString("deleteButton.ToolTip"));
		this.deleteButton.UseVisualStyleBackColor = true;
		this.deleteButton.Click += new System.EventHandler(deleteButton_Click);
		resources.ApplyResources(this.generateLogButton, "generateLogButton");
		this.generateLogButton.Name = "generateLogButton";
		this.auditingToolTip.SetToolTip(this.generateLogButton, resources.GetString("generateLogButton.ToolTip"));
		this.generateLogButton.UseVisualStyleBackColor = true;
		this.generateLogButton.Click += new System.EventHandler(generateLogButton_Click);
		resources.ApplyResources(this.viewReportButton, "viewReportButton");
		this.viewReportButton.Name = "viewReportButton";
		this.auditingToolTip.SetToolTip(this.viewReportButton, resources.GetString("viewReportButton.ToolTip"));
		this.viewReportButton.UseVisualStyleBackColor = true;
		this.viewReportButton.Click += new System.EventHandler(viewReportButton_Click);
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.Controls.Add(this.dataGridView);
		base.Controls.Add(this.deleteButton);
		base.Controls.Add(this.generateLogButton);
		base.Controls.Add(this.viewReportButton);
		base.Name = "AuditingControl";
		((System.ComponentModel.ISupportInitialize)this.dataGridView).EndInit();
		this.contextMenuStrip.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
