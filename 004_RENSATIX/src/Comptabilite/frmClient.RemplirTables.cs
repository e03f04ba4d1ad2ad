/*
 * Loads the client form's grids and lists from the database object reached through
 * Singleton.GetInstance.GetDatabase. Most fill methods follow the same steps: clear the grid,
 * reload a list field from the database when asked to, add that many empty rows, then clear the
 * selection. The grid's data stays in the list field, matched to the rows by position.
 * RemplirTblNoteMessage is the largest method. It switches columns and ribbon items for
 * currentCategory, resolves the reference of the current activity, and computes per-category
 * flags. It then filters notes by keyword. Most methods dereference clientEnCours, so it must be
 * set before they run.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraExport;
using DevExpress.XtraFilterEditor;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Google.Cloud.Storage.V1;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MimeKit;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.CRM;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using static RENSATIX.CRM.ParametreCrm;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using CheckBox = System.Windows.Forms.CheckBox;
using Label = System.Windows.Forms.Label;
using Regex = System.Text.RegularExpressions.Regex;
using Timer = System.Windows.Forms.Timer;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : QRibbonForm
    {
        /// <summary>
        /// Rebuilds the notes grid for currentCategory. When loadFromDB is false, only the layout
        /// and the keyword filter run, on the lstNoteCategories left by the previous call. The
        /// filter overwrites that list, so repeated calls with false keep narrowing the list that
        /// was already filtered.
        /// </summary>
        private void RemplirTblNoteMessage(bool loadFromDB)
        {
            // Exits before touching the cursor or the grid while the DevExpress controls are not
            // ready.
            if (!devExpressComponentsInitialized)
                return;

            // The waiting cursor is put back to Default at the end of the method.
            Cursor = Cursors.AppStarting;
            // Rows are cleared first so the rows added at the end match the filtered list count.
            dgvNotesShow.Rows.Clear();
            
            // All four flag arrays get one slot per category string. They are recreated on every
            // call, so flags from a previous client or activity start again at false.
            isFilled = new bool[Client.Activite.GetCategoriesString().Length];
            activiteAvenir = new bool[Client.Activite.GetCategoriesString().Length];
            activitePasser = new bool[Client.Activite.GetCategoriesString().Length];
            activitePresent = new bool[Client.Activite.GetCategoriesString().Length];
            
            // The four branches (3, 0, 1, and any other value) each set the date caption, which
            // grid columns and ribbon links are shown, and whether the follow-up filter is
            // enabled.
            if (currentCategory == 3)
            {
                if (!Langue.IsAnglais())
                    dtpDateRappelSuivisNotes.Caption = "Date de" + Environment.NewLine + "rendez-vous";
                else
                    dtpDateRappelSuivisNotes.Caption = "Appointment date";
                
                // Category 3 shows the end date, modified, status, date-time, place and
                // participants columns. It hides the note status and date columns, attachments,
                // billing and delete. It is the only branch that shows column headers.
                ColDateFin.Visible = true;
                dgvNotesShow.Columns["ColModifie"].Visible = true;
                dgvNotesShow.Columns["ColStatutRV"].Visible = true;
                dgvNotesShow.Columns["ColDateHeure"].Visible = true;
                dgvNotesShow.Columns["ColLieu"].Visible = true;
                dgvNotesShow.Columns["ColParticipants"].Visible = true;
                dgvNotesShow.Columns["ColStatutNote"].Visible = false;
                dgvNotesShow.Columns["ColStatutNoteText"].Visible = false;
                dgvNotesShow.Columns["ColDateNote"].Visible = false;
                dgvNotesShow.Columns["ColModif"].Visible = false;
                dgvNotesShow.Columns["ColPieceJointe"].Visible = false;
                ColFact.Visible = false;
                ColDelete.Visible = false;

                barStatut.Links[0].Visible = false;
                barCategorieSuivi.Links[0].Visible = false;

                ribbonPageGroup2.Visible = false;
                // Categories 3, 0 and 1 add the mail items to the ribbon. The last branch removes
                // them instead.
                AddCourrielsToRibbon4(true);
                dgvNotesShow.ColumnHeadersVisible = true;
                dtpDateRappelSuivisNotes.Links[0].Visible = false;
                barRappelUsagers.Links[0].Visible = false;
                
                // The follow-up filter is disabled for categories 3 and 0 and enabled for 1 and
                // the last branch.
                ActiverFiltreSuivi(false);
            }
            else if (currentCategory == 0)
            {
                if (!Langue.IsAnglais())
                    dtpDateRappelSuivisNotes.Caption = "Prochain suivi";
                else
                    dtpDateRappelSuivisNotes.Caption = "Next follow-up";

                // Category 0 shows the note status, status text, note date and modification
                // columns, but not attachments. It also shows the status link and the second
                // ribbon page group.
                ColDateFin.Visible = false;
                dgvNotesShow.Columns["ColModifie"].Visible = false;
                dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                dgvNotesShow.Columns["ColLieu"].Visible = false;
                dgvNotesShow.Columns["ColParticipants"].Visible = false;
                dgvNotesShow.Columns["ColStatutNote"].Visible = true;
                dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                dgvNotesShow.Columns["ColDateNote"].Visible = true;
                dgvNotesShow.Columns["ColModif"].Visible = true;
                dgvNotesShow.Columns["ColPieceJointe"].Visible = false;
                ColFact.Visible = false;
                ColDelete.Visible = false;
                dgvNotesShow.ColumnHeadersVisible = false;

                barCategorieSuivi.Links[0].Visible = false;
                barStatut.Links[0].Visible = true;

                ribbonPageGroup2.Visible = true;
                AddCourrielsToRibbon4(true);
                dtpDateRappelSuivisNotes.Links[0].Visible = true;
                barRappelUsagers.Links[0].Visible = true;
                
                ActiverFiltreSuivi(false);
            }
            else if (currentCategory == 1)
            {
                // Category 1 shows the attachment and billing columns and hides every note status
                // and appointment column.
                if (!Langue.IsAnglais())
                    dtpDateRappelSuivisNotes.Caption = "Date activité";
                else
                    dtpDateRappelSuivisNotes.Caption = "Activity date";
                
                ColDateFin.Visible = false;
                dgvNotesShow.Columns["ColModifie"].Visible = false;
                dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                dgvNotesShow.Columns["ColLieu"].Visible = false;
                dgvNotesShow.Columns["ColParticipants"].Visible = false;
                dgvNotesShow.Columns["ColStatutNote"].Visible = false;
                dgvNotesShow.Columns["ColStatutNoteText"].Visible = false;
                dgvNotesShow.Columns["ColDateNote"].Visible = false;
                dgvNotesShow.Columns["ColModif"].Visible = false;
                dgvNotesShow.Columns["ColPieceJointe"].Visible = true;
                ColFact.Visible = true;
                // Delete is only made visible for administrators. For other users the column keeps
                // its current visibility, which every other branch sets to false.
                if (Auth.Usager.Permissions.Administrator)
                    ColDelete.Visible = true;
                
                barCategorieSuivi.Links[0].Visible = false;
                barStatut.Links[0].Visible = false;

                ribbonPageGroup2.Visible = false;
                AddCourrielsToRibbon4(true);
                dgvNotesShow.ColumnHeadersVisible = false;
                dtpDateRappelSuivisNotes.Links[0].Visible = true;
                barRappelUsagers.Links[0].Visible = true;
                
                ActiverFiltreSuivi(true);
            }
            else
            {
                // Reached for category 2, for values above 3, and for negative values. It shows
                // the note status and attachment columns together with both the category and
                // status links.
                if (!Langue.IsAnglais())
                    dtpDateRappelSuivisNotes.Caption = "Prochain suivi";
                else
                    dtpDateRappelSuivisNotes.Caption = "Next follow-up";

                ColDateFin.Visible = false;
                dgvNotesShow.Columns["ColModifie"].Visible = false;
                dgvNotesShow.Columns["ColStatutRV"].Visible = false;
                dgvNotesShow.Columns["ColDateHeure"].Visible = false;
                dgvNotesShow.Columns["ColLieu"].Visible = false;
                dgvNotesShow.Columns["ColParticipants"].Visible = false;
                dgvNotesShow.Columns["ColStatutNote"].Visible = true;
                dgvNotesShow.Columns["ColStatutNoteText"].Visible = true;
                dgvNotesShow.Columns["ColDateNote"].Visible = true;
                dgvNotesShow.Columns["ColModif"].Visible = true;
                dgvNotesShow.Columns["ColPieceJointe"].Visible = true;
                ColFact.Visible = false;
                ColDelete.Visible = false;
                dgvNotesShow.ColumnHeadersVisible = false;

                barCategorieSuivi.Links[0].Visible = true;
                barStatut.Links[0].Visible = true;

                ribbonPageGroup2.Visible = true;
                RemoveCourrielsToRibbon4();
                
                dtpDateRappelSuivisNotes.Links[0].Visible = true;
                barRappelUsagers.Links[0].Visible = true;
                
                ActiverFiltreSuivi(true);
            }


            // Category 0 shows the lead panel in place of the message split container. Every other
            // category does the reverse.
            if (currentCategory == 0)
            {
                splitMessContainer.Visible = false;
                panelLead.Visible = true;
            }
            else
            {
                splitMessContainer.Visible = true;
                panelLead.Visible = false;
            }

            // The database block needs both loadFromDB and a current client. Otherwise
            // lstNoteCategories keeps its previous content.
            if (loadFromDB && clientEnCours != null)
            {
                // ctcRef holds the id of the object the activity is attached to: a transaction, a
                // supplier order, or the IdTypeActivite of the activity. It stays 0 when nothing
                // can be resolved.
                var ctcRef = 0;
                
                // Starts from an empty list, so a client with no matching activity shows no notes
                // instead of stale ones.
                lstNoteCategories = new List<Client.Note>();
                string noRef = "0";
                // The previous activity is kept so that a change of activity can reset the
                // follow-up filter further down.
                Client.Activite actActiviteAvant = ActiviteEnCours;
                
                try
                {
                    // A nonzero referenceTransaction takes precedence over referenceCommande,
                    // which takes precedence over the type-based branches. A transaction reference
                    // with a non-transaction currentType therefore leaves ctcRef at 0 and skips
                    // the order branch.
                    if (referenceTransaction != 0)
                    {
                        if (currentType == (int)Client.Activite.TypeActivite.transaction)
                        {
                            // An unknown transaction reference shows a warning and clears the
                            // reference and the status caption. Loading then goes on with ctcRef
                            // at 0.
                            if (Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction) != null)
                            {
                                ctcRef = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(referenceTransaction).IdTransaction;
                            }
                            else
                            {
                                string message;
                                if (Langue.IsAnglais())
                                    message = "You must enter a valid reference";
                                else
                                    message = "Vous devez saisir une référence de transaction valide";
                                MessageBox.Show(message, "Attention");
                                referenceTransaction = 0;
                                barStaticTransaction.Caption = "";
                            }
                        }
                    }
                    else if (!string.IsNullOrWhiteSpace(referenceCommande))
                    {
                        if (currentType == (int)Client.Activite.TypeActivite.boncommande)
                        {
                            // An order number that finds nothing leaves ctcRef at 0 without any
                            // message.
                            CommandeFournisseur com = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParNumero(referenceCommande);
                            if (com != null)
                            {
                                ctcRef = com.Id;
                            }
                        }
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.bonRetour && (ActiviteEnCours != null || currentIdType > 0))
                    {
                        // The same rule applies to the four types that follow: the IdTypeActivite
                        // of the loaded activity takes precedence over currentIdType, which is
                        // only used when no activity is loaded.
                        if (ActiviteEnCours != null)
                        {
                            ctcRef = ActiviteEnCours.IdTypeActivite;
                        }
                        else
                        {
                            ctcRef = currentIdType;
                        }
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.bonRetourClient && (ActiviteEnCours != null || currentIdType > 0))
                    {
                        if (ActiviteEnCours != null)
                        {
                            ctcRef = ActiviteEnCours.IdTypeActivite;
                        }
                        else
                        {
                            ctcRef = currentIdType;
                        }
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.appelService && (ActiviteEnCours != null || currentIdType > 0))
                    {
                        if (ActiviteEnCours != null)
                        {
                            ctcRef = ActiviteEnCours.IdTypeActivite;
                        }
                        else
                        {
                            ctcRef = currentIdType;
                        }
                    }
                    else if (currentType == (int)Client.Activite.TypeActivite.echantillon && (ActiviteEnCours != null || currentIdType > 0))
                    {
                        if (ActiviteEnCours != null)
                        {
                            ctcRef = ActiviteEnCours.IdTypeActivite;
                        }
                        else
                        {
                            ctcRef = currentIdType;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception during the lookup clears both references and returns. The
                    // notes grid stays empty because its rows were already cleared above.
                    string message;
                    if (Langue.IsAnglais())
                        message = "You must enter a valid reference";
                    else
                        message = "Vous devez saisir une référence de transaction valide";
                    MessageBox.Show(message, "Attention");
                    referenceTransaction = 0;
                    referenceCommande = "";
                    barStaticTransaction.Caption = "";
                    return;
                }

                // Categories from 2 upward, except 3, load the activity through the follow-up
                // query. Categories 0, 1 and 3 use the plain query.
                if (currentCategory >= 2 && currentCategory != 3)
                {
                    ActiviteEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtcPourSuivi(clientEnCours.IdClient, ctcRef, currentCategory, currentType);
                }
                else
                {
                    ActiviteEnCours = Singleton.GetInstance.GetDatabase.GetClient.GetActiviteParCtc(clientEnCours.IdClient, ctcRef, currentCategory, currentType);
                }

                // Activities are compared by IdActivite. The filter resets when an activity
                // appears, disappears or changes id. Two nulls, or the same id, keep the filter.
                if ((actActiviteAvant == null && ActiviteEnCours != null) || (actActiviteAvant != null && ActiviteEnCours == null) || (ActiviteEnCours != null && actActiviteAvant != null && ActiviteEnCours.IdActivite != actActiviteAvant.IdActivite))
                {
                    ResetFiltreSuivi();
                }
                    
                // noRef gets the display number of the linked object, read by activity type, and
                // is then used as the reference search text. It stays "0" for a type not listed.
                // With no activity, or with type none, null is passed instead.
                if (ActiviteEnCours != null && ActiviteEnCours.TypeAct != Client.Activite.TypeActivite.none)
                {
                    if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.transaction)
                    {
                        noRef = Convert.ToString(Singleton.GetInstance.GetDatabase.GetFacturation.GetReferenceParTransac(ActiviteEnCours.IdTypeActivite));
                    }
                    else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.bonRetour)
                    {
                        noRef = Singleton.GetInstance.GetDatabase.GetRequisition.GetRequisitionParId(ActiviteEnCours.IdTypeActivite).Numero.ToString();
                    }
                    else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.bonRetourClient)
                    {
                        noRef = Singleton.GetInstance.GetDatabase.GetRequisitionFournisseur.GetRequisitionFournisseurParId(ActiviteEnCours.IdTypeActivite).Numero.ToString();
                    }
                    else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.appelService)
                    {
                        noRef = Singleton.GetInstance.GetDatabase.GetAppelService.GetAppelServiceParId(ActiviteEnCours.IdTypeActivite).numero.ToString();
                    }
                    else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.echantillon)
                    {
                        noRef = Singleton.GetInstance.GetDatabase.GetEchantillon.GetEchantillonParId(ActiviteEnCours.IdTypeActivite).IdEchantillon.ToString();
                    }
                    else if (ActiviteEnCours.TypeAct == Client.Activite.TypeActivite.boncommande)
                    {
                        noRef = Singleton.GetInstance.GetDatabase.GetCommande.GetCommandeParId(ActiviteEnCours.IdTypeActivite).NoCommande;
                    }

                    // The argument positions match those RemplirTblTransac fills from its search
                    // fields. Here text filters are empty, category and status are -1 (what a
                    // combo at index 0 gives there), and the date is the default DateTime.
                    lstActivitesBleu = Singleton.GetInstance.GetDatabase.GetClient.GetLstActiviteParIdClientDgvTransac(clientEnCours.IdClient, noRef, currentType, "", "", -1, -1, new DateTime());
                    
                }
                else
                {
                    lstActivitesBleu = Singleton.GetInstance.GetDatabase.GetClient.GetLstActiviteParIdClientDgvTransac(clientEnCours.IdClient, null, currentType, "", "", -1, -1, new DateTime());
                }

                // The user's SortList setting reverses the notes from the order in which the query
                // returns them.
                ParamUsager paramUsager = new ParamUsager(Auth.Usager.Id);
                if (ActiviteEnCours != null)
                {
                    lstNoteCategories = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteParIdActivite(ActiviteEnCours.IdActivite);
                    if (paramUsager.SortList)
                    {
                        lstNoteCategories.Reverse();
                    }

                    // Remembering the activity's IdTypeActivite lets a later call with no
                    // reference resolve the same object through currentIdType.
                    currentIdType = ActiviteEnCours.IdTypeActivite;
                }

                // Signature notes of the resolved transaction are merged only for category 1. They
                // are then sorted newest first by Date and reversed again if SortList is set.
                // Category 1's filled flag is set whenever signatures exist, whatever the current
                // category.
                if (currentType == (int)Client.Activite.TypeActivite.transaction && ctcRef > 0)
                {
                    List<Client.Note> lstNoteSignature = Singleton.GetInstance.GetDatabase.GetClient.GetLstNoteSignatureParIdTransaction(ctcRef);

                    if (currentCategory == 1)
                    {
                        lstNoteCategories.AddRange(lstNoteSignature);
                        lstNoteCategories = lstNoteCategories.OrderByDescending(n => n.Date).ToList();

                        if (paramUsager.SortList)
                        {
                            lstNoteCategories.Reverse();
                        }
                    }


                    if (lstNoteSignature.Count > 0)
                        isFilled[1] = true;
                }



                // Only activities whose IdTypeActivite equals ctcRef and whose type equals
                // currentType set flags. Category values from 2 upward fold into slot 2, except
                // rencontre, which keeps its own slot. A category value of 5 marks slot 2.
                foreach (var activite in lstActivitesBleu)
                {
                    int idCategorie = (int)activite.Categorie;
                    if (idCategorie >= 2 && activite.Categorie != Client.Activite.Category.rencontre) 
                        idCategorie = 2;

                    if (activite.IdTypeActivite == ctcRef && (int)activite.TypeAct == currentType)
                    {
                        isFilled[idCategorie] = true;
                    }


                    // DateDu is compared with today's date at midnight. Only a DateDu of exactly
                    // midnight today counts as present. Today at 14:00 is later than the date, so
                    // it counts as upcoming, and yesterday counts as past.
                    if (activite.DateDu == DateTime.Now.Date && activite.IdTypeActivite == ctcRef && (int)activite.TypeAct == currentType)
                    {
                        activitePresent[idCategorie] = true;
                    }
                    else if (activite.DateDu > DateTime.Now.Date && activite.IdTypeActivite == ctcRef && (int)activite.TypeAct == currentType)
                    {
                        activiteAvenir[idCategorie] = true;
                    }
                    else if (activite.DateDu < DateTime.Now.Date && activite.IdTypeActivite == ctcRef && (int)activite.TypeAct == currentType)
                    {
                        activitePasser[idCategorie] = true;
                    }
                }

                // The category grid's formatting handler is run directly, with null arguments,
                // right after the flags are computed.
                dgvCategories_CellFormatting(null, null);

                // fill_note runs before the keyword filter below, so it works on the unfiltered
                // list.
                fill_note();
            }

            // The placeholder text in either language counts as an empty search.
            if (!String.IsNullOrWhiteSpace(txtFiltrerSuivis.Text) && txtFiltrerSuivis.Text != "Recherche par mots clés" && txtFiltrerSuivis.Text != "Search by keywords")
            {
                // Words are split on single spaces and applied one after another, so a note must
                // contain every word, ignoring case. For "facture urgente", only notes whose body
                // contains both words remain. Extra spaces give empty words, and an empty pattern
                // matches every note, so they change nothing.
                string[] words = txtFiltrerSuivis.Text.Split(' ');
                
                foreach (string word in words)
                {
                    // Escaping makes characters such as a dot or parenthesis match literally
                    // instead of as regex syntax.
                    string escaped = System.Text.RegularExpressions.Regex.Escape(word);
                    lstNoteCategories = lstNoteCategories.Where(h => Regex.IsMatch(h.Corps, escaped, RegexOptions.IgnoreCase)).ToList();
                    txtFiltrerSuivis.Modified = false;
                }
            } 

            if (lstNoteCategories != null && lstNoteCategories.Count > 0)
            {
                // One empty row is added per remaining note, and only the first row's first cell
                // gets extra top padding.
                dgvNotesShow.Rows.Add(lstNoteCategories.Count);
                dgvNotesShow.Rows[0].Cells[0].Style.Padding = new Padding(3, 15, 3, 3);
            }
            dgvNotesShow.ClearSelection();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Always queries the database, with no loadFromDB switch, so clientEnCours must not be
        /// null.
        /// </summary>
        private void RemplirTblTelephones()
        {
            dgvTelephones.Rows.Clear();
            lstTelephonesEnCours =
                Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(clientEnCours.IdClient);
            if (lstTelephonesEnCours.Count > 0)
                dgvTelephones.Rows.Add(lstTelephonesEnCours.Count);
            dgvTelephones.ClearSelection();
        }

        /// <summary>
        /// Same steps as the phone grid, for the client's tax exemptions, also always reloaded.
        /// </summary>
        private void RemplirTblExemptions()
        {
            dgvExemptionTaxes.Rows.Clear();
            lstExemptionsEnCours =
                Singleton.GetInstance.GetDatabase.GetClient.GetLstExemptionParClient(clientEnCours.IdClient);
            if (lstExemptionsEnCours.Count > 0)
                dgvExemptionTaxes.Rows.Add(lstExemptionsEnCours.Count);
            dgvExemptionTaxes.ClearSelection();
        }

        /// <summary>
        /// With loadFromDB false, the grid is rebuilt from the lstActivitesTransac already in
        /// memory.
        /// </summary>
        private void RemplirTblTransac(bool loadFromDB)
        {
            dgvLstTransactions.Rows.Clear();
            if (loadFromDB)
            {
                // An empty or MinValue display date is replaced by one year before now, and the
                // query then uses that date.
                if (dtpDateAffichage.Date == DateTime.MinValue || String.IsNullOrWhiteSpace(dtpDateAffichage.txtDate.Text))
                {
                    dtpDateAffichage.Date = DateTime.Now.AddYears(-1);
                }
                // Each combo index is lowered by one, so the first entry passes -1. A type combo
                // at index 3 sends 2.
                lstActivitesTransac =
                        Singleton.GetInstance.GetDatabase.GetClient.GetLstActiviteParIdClientDgvTransac(clientEnCours.IdClient, txtSearchRefTransac.Text.Trim(), cmbTypeAct.SelectedIndex - 1,
                        txtDateRappelSearch.Text.Trim(), txtDateModifSearch.Text.Trim(), cmbCategorieSearch.SelectedIndex - 1, cmbStatutSearch.SelectedIndex - 1, dtpDateAffichage.Date);
            }
            if (lstActivitesTransac.Count > 0)
            {
                dgvLstTransactions.Rows.Add(lstActivitesTransac.Count);

                // The loop relies on the grid's row count equalling the list count. Header rows of
                // type enteteTransaction get a minimum height of 30.
                for (int i = 0; i < dgvLstTransactions.RowCount; i++)
                {
                    if (lstActivitesTransac[i].TypeLigne == Client.Activite.TypeVirtualMode.enteteTransaction)
                        dgvLstTransactions.Rows[i].MinimumHeight = 30;
                }
            }
            dgvLstTransactions.ClearSelection();
        }

        private void RemplirTblRappels(bool loadFromDB)
        {
            dgvRappels.Rows.Clear();
            if (loadFromDB)
            {
                // Reminders are sorted newest first by DateRappel only when reloaded. A call with
                // false reuses the stored order.
                lstRappelsEnCours =
                        Singleton.GetInstance.GetDatabase.GetClient.GetLstRappelParIdClient(clientEnCours.IdClient);
                lstRappelsEnCours = lstRappelsEnCours.OrderByDescending(n => n.DateRappel).ToList();
            }
            if (lstRappelsEnCours.Count > 0)
                dgvRappels.Rows.Add(lstRappelsEnCours.Count);
            dgvRappels.ClearSelection();
        }

        private void RemplirTblAppelsService(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            dgvAppelService.Rows.Clear();
            // The service call query uses the client Numero rather than IdClient, and the status
            // combo's selected value goes through Convert.ToInt16.
            if (loadFromDB)
                lstAppelService =
                    Singleton.GetInstance.GetDatabase.GetAppelService.GetLstAppelServiceParClient(clientEnCours.Numero, txtNumeroASE.Text,
                    txtDescriptionASE.Text, Convert.ToInt16(cmbStatutASE.SelectedValue), txtRefASE.Text, txtTypeASE.Text, txtFournisseurASE.Text, txtRepresentantASE.Text,
                    txtDateSuiviASE.Text, txtDateOuvertureASE.Text);
            if (lstAppelService.Count > 0)
                dgvAppelService.Rows.Add(lstAppelService.Count);
            dgvAppelService.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void RemplirTblTransactionEnCours(bool loadFromDB)
        {
            Cursor = Cursors.AppStarting;
            dgvTransactions.Rows.Clear();
            if (loadFromDB)
            {
                // The type stays 0 when no radio button is checked. It becomes 1, 2 or 3 for
                // quote, sales order and invoice in that order of precedence.
                int typeTransac = 0;
                if (rbSoumission.Checked)
                    typeTransac = 1;
                else if (rbBonVente.Checked)
                    typeTransac = 2;
                else if (rbFacture.Checked)
                    typeTransac = 3;

                // The month count comes from nudDernierMois and is converted to int along with the
                // text filters.
                lstTransactionsEnCours = Singleton.GetInstance.GetDatabase.GetCrm.GetLstTransactionsEnCoursParIdClient(clientEnCours.IdClient, clientEnCours.Numero,
                    Convert.ToInt32(nudDernierMois.Value), typeTransac, txtReferenceTransac.Text, txtDateTransac.Text,
                    txtFactureTransac.Text, txtDateFactureTransac.Text, txtVendeurTransac.Text, txtLivreATransac.Text);
            }
            if (lstTransactionsEnCours.Count > 0)
                dgvTransactions.Rows.Add(lstTransactionsEnCours.Count);
            dgvTransactions.ClearSelection();
            Cursor = Cursors.Default;
        }

        private void RemplirTblContacts(bool loadFromDB)
        {
            dgvContacts.Rows.Clear();
            if (loadFromDB)
            {
                lstContactsEnCours =
                    Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsParClient(clientEnCours.IdClient);

                // With the head-office option active, each online shop contact replaces any stored
                // contact with the same email, compared case-sensitively. It is added as a new
                // contact with id 0 and type commandeEnLigne.
                if (Singleton.GetInstance.GetSiegeSolvariaActif)
                {
                    List<Client.Regroupement.Responsable> lstRespShopify = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetLstResponsableEnLigneDuMarchand(clientEnCours.IdClient);
                    foreach (var resp in lstRespShopify)
                    {
                        if (lstContactsEnCours.Exists(c => c.Courriel == resp.Courriel))
                            lstContactsEnCours.RemoveAll(c => c.Courriel == resp.Courriel);

                        lstContactsEnCours.Add(new Client.Contact(0, clientEnCours.IdClient, resp.Nom, String.Empty, String.Empty, resp.Courriel, Parametre.TypeContact.commandeEnLigne));
                    }
                }
            }
            if (lstContactsEnCours.Count > 0)
                dgvContacts.Rows.Add(lstContactsEnCours.Count);

            // The contact combo is rebuilt on every call, even when the contact list itself is not
            // reloaded.
            if (Singleton.GetInstance.GetCrmActif)
            {
                // Columns added without a type are string columns, so the ids, including -1, are
                // stored as text.
                DataTable dtb = new DataTable();
                dtb.Columns.Add("ID");
                dtb.Columns.Add("Description");

                // The first entry, with id -1, stands for all contacts.
                dtb.Rows.Add(-1, Langue.IsAnglais() ? "All contacts" : "Tous les contacts");

                List<Client.Contact> contacts = Singleton.GetInstance.GetDatabase.GetClient.GetLstContactsParClientPourRdv(clientEnCours.IdClient);
                // The client's own email is added with id 0 when no appointment contact already
                // has it, compared case-insensitively. This needs each contact's Courriel to be
                // non-null for ToUpper.
                if (!string.IsNullOrWhiteSpace(clientEnCours.Courriel) && contacts.Find(c => c.Courriel.ToUpper() == clientEnCours.Courriel.ToUpper()) == null)
                    contacts.Add(new Client.Contact(0, clientEnCours.IdClient, clientEnCours.Nom, "", "", clientEnCours.Courriel, Parametre.TypeContact.aucun));

                foreach (var con in contacts)
                {
                    dtb.Rows.Add(con.IdContact, con.Courriel);
                }

                // Display and value members are set before DataSource so the binding uses them
                // once the table is attached.
                cmbContacts.DisplayMember = "Description";
                cmbContacts.ValueMember = "ID";
                cmbContacts.DataSource = dtb;
            }


            dgvContacts.ClearSelection();
        }

        private void RemplirTblAdresseExpedition(bool loadFromDB)
        {
            dgvAdresseExpedition.Rows.Clear();
            // Shipping addresses are only reloaded when asked to. Otherwise the stored list is
            // shown again.
            if (loadFromDB)
                lstadressesExpeditionEnCours =
                    Singleton.GetInstance.GetDatabase.GetClient.GetLstAdresseExpeditionPourAffichage(clientEnCours.IdClient);
            if (lstadressesExpeditionEnCours.Count > 0)
                dgvAdresseExpedition.Rows.Add(lstadressesExpeditionEnCours.Count);
            dgvAdresseExpedition.ClearSelection();
        }

        /// <summary>
        /// Fills two fixed agreement rows from literal text, not from the database. The grid is not
        /// cleared first, so each call adds two more rows.
        /// </summary>
        private void RemplirTblEntenteDePrix()
        {
            dgvEntenteDePrix.Rows.Add(2);
            if (Langue.IsAnglais())
            {
                dgvEntenteDePrix.Rows[0].Cells[0].Value = "Ontario Agreement";
                dgvEntenteDePrix.Rows[1].Cells[0].Value = "Ceramic Special Agreement";
            }
            else
            {
                dgvEntenteDePrix.Rows[0].Cells[0].Value = "Entente Ontario";
                dgvEntenteDePrix.Rows[1].Cells[0].Value = "Entente Céramique";
            }
            dgvEntenteDePrix.Rows[0].Cells[1].Value = "2023-01-01";
            dgvEntenteDePrix.Rows[0].Cells[2].Value = "2023-12-31";
            dgvEntenteDePrix.Rows[1].Cells[1].Value = "2023-01-01";
            dgvEntenteDePrix.Rows[1].Cells[2].Value = "2023-06-01";
        }

        private void RemplirTblEntenteTransport()
        {
            dgvEntenteTransport.Rows.Clear();
            // Transport agreements are always reloaded for the current client.
            ententes = Singleton.GetInstance.GetDatabase.GetClient.GetEntentesTransportPourAffichage(clientEnCours.IdClient);
            if (ententes.Count > 0)
                dgvEntenteTransport.Rows.Add(ententes.Count);
            dgvEntenteTransport.ClearSelection();
        }

        private void RemplirTblCategorieIndisponible()
        {
            // Does nothing when there is no client or when the distributed catalogue module is
            // inactive.
            if (clientEnCours == null || !Singleton.GetInstance.GetModuleCatalogueDistribueActif)
                return;

            List<Client.CatalogueFournisseur.CategorieIndisponible> lstCatIndispo = Singleton.GetInstance.GetDatabase.GetClient.GetLstCategorieIndisponibleParClient(clientEnCours.IdClient);

            // Each list box item is a DataRowView whose "ID" column is compared with the client's
            // unavailable category ids. A match is checked and every other item is unchecked, so
            // earlier checks do not persist.
            for (int i = 0; i < lstBoxCategories.Items.Count; i++)
            {
                if (lstCatIndispo.Find(c => c.IdCategorie == Convert.ToInt32(((DataRowView)lstBoxCategories.Items[i])["ID"])) != null)
                    lstBoxCategories.SetItemChecked(i, true);
                else
                    lstBoxCategories.SetItemChecked(i, false);
            }
        }
    }
}
