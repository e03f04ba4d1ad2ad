/*
 * Dialog that shows a date picker preset to the date passed in and hands the result back through
 * DateSelectionner when it closes: the picked date on Confirm, or DateTime(1, 1, 1) on Cancel.
 */
using System;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components;


namespace RENSATIX
{
	public partial class frmChangerDeDate : QRibbonForm
	{
        private DateTime date;
        public DateTime DateSelectionner;

		public frmChangerDeDate(DateTime date) : base()
        {            
            InitializeComponent();
            ChargerTraduction();
            this.date = date;
            Chargement();
        }

        private void Chargement()
        {
            dtpDate.Date = date;
        }

        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Change date";
                qitmQuitter.Title = "Cancel";
                qitmConfirmer.Title = "Confirm";          
            }
        }


        private void qitmQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // DateTime(1, 1, 1) equals DateTime.MinValue, so a caller can tell a cancel from a
            // real choice by comparing against it.
            DateSelectionner = new DateTime(1, 1, 1);
            this.Close();
        }

        private void qitmConfirmer_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // Focus moves to the toolbar, off the date control, before its Date is read.
            qToolBar1.Focus();
            DateSelectionner = dtpDate.Date;
            this.Close();
        }
	}
}
