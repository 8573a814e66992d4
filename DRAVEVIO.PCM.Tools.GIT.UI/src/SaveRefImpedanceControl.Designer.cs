using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.PCM.DataTypes;
using DRAVEVIO.PCM.Tools.GIT.Controls;
using DRAVEVIO.PCM.Tools.GIT.Enumerations;
using DRAVEVIO.PCM.Tools.GIT.Logic;

namespace DRAVEVIO.PCM.Tools.GIT.UI
{
    internal partial class SaveRefImpedanceControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                if (CommissioningStatusChanged != null)
                {
                    foreach (EventHandler<ProcessStatusEventArgs> eh in CommissioningStatusChanged.GetInvocationList())
                    {
                        CommissioningStatusChanged -= eh;
                    }
                }

                if (ReferenceImpedanceUpdated != null)
                {
                    foreach (EventHandler<ReferenceImpedanceUpdatedEventArgs> eh in ReferenceImpedanceUpdated.GetInvocationList())
                    {
                        ReferenceImpedanceUpdated -= eh;
                    }
                }

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveRefImpedanceControl));
            this.label78 = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.submitToPSTButton = new System.Windows.Forms.Button();
            this.refImpComplexNumberControl = new ComplexNumberControl();
            this.saveRefImpedanceToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.rtbCommissioningComment = new System.Windows.Forms.RichTextBox();
            this.lblCommissioingComment = new System.Windows.Forms.Label();
            this.grbCommentGroup = new System.Windows.Forms.GroupBox();
            this.grbCommentGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // label77
            // 
            resources.ApplyResources(this.label77, "label77");
            this.label77.Name = "label77";
            // 
            // submitToPSTButton
            // 
            resources.ApplyResources(this.submitToPSTButton, "submitToPSTButton");
            this.submitToPSTButton.Name = "submitToPSTButton";
            this.saveRefImpedanceToolTip.SetToolTip(this.submitToPSTButton, resources.GetString("submitToPSTButton.ToolTip"));
            this.submitToPSTButton.UseVisualStyleBackColor = true;
            this.submitToPSTButton.Click += new System.EventHandler(this.submitToPSTButton_Click);
            // 
            // refImpComplexNumberControl
            // 
            resources.ApplyResources(this.refImpComplexNumberControl, "refImpComplexNumberControl");
            this.refImpComplexNumberControl.Name = "refImpComplexNumberControl";
            this.refImpComplexNumberControl.ReadOnly = false;
            this.refImpComplexNumberControl.UnitValue = 1D;
            this.refImpComplexNumberControl.Value = null;
            // 
            // rtbCommissioningComment
            // 
            this.rtbCommissioningComment.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.rtbCommissioningComment, "rtbCommissioningComment");
            this.rtbCommissioningComment.Name = "rtbCommissioningComment";
            this.rtbCommissioningComment.ReadOnly = true;
            // 
            // lblCommissioingComment
            // 
            resources.ApplyResources(this.lblCommissioingComment, "lblCommissioingComment");
            this.lblCommissioingComment.Name = "lblCommissioingComment";
            // 
            // grbCommentGroup
            // 
            this.grbCommentGroup.Controls.Add(this.refImpComplexNumberControl);
            this.grbCommentGroup.Controls.Add(this.lblCommissioingComment);
            this.grbCommentGroup.Controls.Add(this.rtbCommissioningComment);
            resources.ApplyResources(this.grbCommentGroup, "grbCommentGroup");
            this.grbCommentGroup.Name = "grbCommentGroup";
            this.grbCommentGroup.TabStop = false;
            // 
            // SaveRefImpedanceControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grbCommentGroup);
            this.Controls.Add(this.label78);
            this.Controls.Add(this.label77);
            this.Controls.Add(this.submitToPSTButton);
            this.Name = "SaveRefImpedanceControl";
            this.grbCommentGroup.ResumeLayout(false);
            this.grbCommentGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Label label78;
        private Label label77;
        private Button submitToPSTButton;
        private ComplexNumberControl refImpComplexNumberControl;
        private ToolTip saveRefImpedanceToolTip;
        private RichTextBox rtbCommissioningComment;
        private Label lblCommissioingComment;
        private GroupBox grbCommentGroup;
    }
}
