/*
 * Turns the current transaction (a quotation, a purchase agreement or an invoice) into one or more
 * new quotations when the copy menu item is activated. After the user confirms and gives a number
 * of copies, one database connection is opened and shared by every insert. Each pass of the loop
 * creates a new quotation header from the source, can add a CRM follow-up, then copies groups,
 * product sets, detail lines with their linked project, process, installation and control rows,
 * general projects and geolocation. Copied rows are relinked to the new records through group
 * order, the old product-set id and a new project id stored on each source project. A tracking
 * entry listing the new references is then written on the source transaction, and when exactly one
 * copy was made the user is offered to open it.
 */
using ControlesRensatix;
using DevExpress.XtraEditors;
using MailKit.Net.Imap;
using MailKit.Net.Smtp;
using MailKit.Security;
using MailKit;
using MimeKit;
using MySqlConnector;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components.Views;
using Qios.DevSuite.Components;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Comptabilite;
using RENSATIX.CRM;
using RENSATIX.Entites;
using Syncfusion.Pdf;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Windows.Forms;
using Pdf = DevExpress.XtraPrinting.Export.Pdf;
using RENSATIX;
using RENSATIX.Entites;
using Qios.DevSuite.Components;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using Activite = RENSATIX.Comptabilite.Client.Activite;
namespace RENSATIX
{
    public partial class frmTransaction2
    {
        #region Event
        private void qitmCopierSoumission_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string Message;

            // The confirmation wording depends on the source type: a quotation is copied, while a
            // purchase agreement or anything else (treated as an invoice) is used to create a
            // quotation.
            if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.soumission)
            {
                Message = Langue.IsAnglais() ? "Do you want to copy this quotation?" : "Désirez-vous copier cette soumission?";
            }
            else if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
            {
                Message = Langue.IsAnglais() ? "Do you want to create a quotation from this purchase agreement?" : "Désirez-vous créer une soumission à partir de ce bon de vente?";
            }
            else
            {
                Message = Langue.IsAnglais() ? "Do you want to create a quotation from this invoice?" : "Désirez-vous créer une soumission à partir de cette facture?";
            }

            // Answering No leaves before any database work, so nothing is created or numbered.
            if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            Message = Langue.IsAnglais() ? "How many copies do you want?" : "Combien de copies désirez-vous?";
            // InputBox returns an empty string when cancelled, and Convert.ToInt32 throws
            // FormatException on it, so cancelling ends in the invalid-number message.
            string NbCopies = Interaction.InputBox(Message, "Copies", "1");
            int NbCopie;
            try
            {
                // A value such as "0" or "-2" converts without error; the copy loop then never
                // runs, but the tracking entry on the source and the "Copies completed" message
                // still follow.
                NbCopie = Convert.ToInt32(NbCopies);
            }
            catch (FormatException)
            {
                Message = Langue.IsAnglais() ? "The number of copies is invalid" : "Le nombre de copies n'est pas valide";
                MessageBox.Show(Message);
                return;
            }

            // This single connection is opened here and used for every read and insert until it is
            // closed after the loop.
            Connexion Conn = new Connexion(true);
            Conn.MySqlCommande.Connection.Open();


            // Stays false unless the user asks for CRM follow-ups, and the one answer applies to
            // every copy.
            bool CreerSuivi = false;

            #region Suivi client
            // The follow-up question is only asked when CRM is active and the client is found with
            // follow-ups not disabled; otherwise no follow-up is created.
            if (Singleton.GetInstance.GetCrmActif)
            {
                Client ClientTemp = Singleton.GetInstance.GetDatabase2.GetClient.GetClientParId(Conn.MySqlCommande, transactionEnCours.IdClient);
                if (ClientTemp != null && ClientTemp.DesactiverSuivis == false)
                {
                    Message = Langue.IsAnglais() ? "Would you like to generate a follow-up CRM system for each copy?" : "Désirez-vous générer un suivi système CRM pour chaque copie?";
                    if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        CreerSuivi = true;
                    }
                }
            }
            #endregion

            // The busy cursor stays in place for the whole copy loop and is reset once the
            // connection is closed.
            this.Cursor = Cursors.AppStarting;

            // Collects the references of the new quotations as "# A, # B, ..." for the comment
            // written on the source transaction.
            string StringNoTransacCopier = string.Empty;
            bool PremierTransac = true;

            // After the loop this holds the id of the last quotation created, which is the one
            // opened when a single copy was made.
            int IdTransaction = 0;
            // ConnDuree is the same command object as Conn.MySqlCommande, so calls made with
            // either share the open connection.
            MySqlCommand ConnDuree = Conn.MySqlCommande;
            // CRM settings and general parameters are loaded once before the loop and reused for
            // every copy.
            ParametreCrm ParametreTemp = Singleton.GetInstance.GetDatabase2.GetCrm.GetParametre(ConnDuree);
            Parametre LeParametre = new Parametre(ConnDuree, null, null, true);

            for (int i = 0; i < NbCopie; i++)
            {
                #region création de la soumission
                // Each copy takes its own next transaction number, which the call also increments;
                // the new record is always created as a quotation dated now, whatever the source
                // type.
                Transaction NouvelleTransaction = new Transaction(0, Parametre.GetProchainTransactionEtIncrementer(ConnDuree), transactionEnCours.IdSuccursale, transactionEnCours.IdUsagerVendeur, transactionEnCours.IdClient, Transaction.TypeDeTransaction.soumission, DateTime.Now);
                NouvelleTransaction.CommandeClient = transactionEnCours.CommandeClient;
                NouvelleTransaction.ExpedieA1 = transactionEnCours.ExpedieA1;
                NouvelleTransaction.ExpedieA2 = transactionEnCours.ExpedieA2;
                NouvelleTransaction.ExpedieA3 = transactionEnCours.ExpedieA3;
                NouvelleTransaction.ExpedieA4 = transactionEnCours.ExpedieA4;
                NouvelleTransaction.ExpediePar = transactionEnCours.ExpediePar;
                NouvelleTransaction.IdTypeVente = transactionEnCours.IdTypeVente;
                NouvelleTransaction.IdRecevable = transactionEnCours.IdRecevable;
                NouvelleTransaction.IdTermePaiement = transactionEnCours.IdTermePaiement;
                NouvelleTransaction.IdTaxeGroupe = transactionEnCours.IdTaxeGroupe;
                NouvelleTransaction.IdDivision = transactionEnCours.IdDivision;
                NouvelleTransaction.IdProjetContracteur = transactionEnCours.IdProjetContracteur;
                NouvelleTransaction.IdBanniere = transactionEnCours.IdBanniere;
                // The insert gives the new transaction its id, which every row copied below points
                // to.
                NouvelleTransaction.Insert(ConnDuree);
                IdTransaction = NouvelleTransaction.IdTransaction;



                #region création des suivis si necessaire

                if (CreerSuivi)
                {
                    // When the client has no existing lead for this transaction, an open activity
                    // with no transaction is looked up and reused; otherwise a fresh follow-up is
                    // created.
                    if (!Singleton.GetInstance.GetDatabase2.GetClient.NewLeadExistParIdClient(ConnDuree, NouvelleTransaction.IdClient, NouvelleTransaction.IdTransaction))
                    {
                        // A non-null result means an open activity without a transaction exists;
                        // it is closed off and tied to the new quotation before a new follow-up is
                        // added.
                        Activite ClientActiviteTemp = Singleton.GetInstance.GetDatabase2.GetClient.ActiviteTransactionIsNullParIdClient(ConnDuree, NouvelleTransaction.IdClient);
                        if (ClientActiviteTemp != null)
                        {
                            // The last note of the activity is read before the activity is
                            // changed, so it can be marked complete along with it.
                            Note ClientNoteTemp = Singleton.GetInstance.GetDatabase2.GetClient.GetLastNoteParIdActivite(ConnDuree, ClientActiviteTemp.IdActivite);

                            #region Mise à jour ou création du suivi
                            // The reused activity is given to the seller, marked complete as a
                            // transaction activity with no due date, then saved against the new
                            // transaction id.
                            ClientActiviteTemp.IdUsager = NouvelleTransaction.IdUsagerVendeur;
                            ClientActiviteTemp.Statut = Activite.Status.complete;
                            ClientActiviteTemp.TypeAct = Activite.TypeActivite.transaction;
                            ClientActiviteTemp.DateDu = null;
                            ClientActiviteTemp.UpdateNewLeadAtransaction(ConnDuree, NouvelleTransaction.IdTransaction);

                            Activite.Lead LeadTemp = Singleton.GetInstance.GetDatabase2.GetClient.GetLeadParIdActivite(ConnDuree, ClientActiviteTemp.IdActivite);
                            // The lead is only set to won when the new transaction is a purchase
                            // agreement; in every case the lead is saved.
                            if (NouvelleTransaction.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente)
                            {
                                LeadTemp.typeLead = Activite.Lead.TypeLead.leadgagne;
                            }
                            LeadTemp.Update(ConnDuree);

                            // The activity's last note is closed too: marked done, complete and
                            // without a due date.
                            ClientNoteTemp.Statut = true;
                            ClientNoteTemp.StatutNote = Activite.Status.complete;
                            ClientNoteTemp.DateDu = null;
                            ClientNoteTemp.Update2(ConnDuree, null, null, true);

                            string Suivi = string.Empty;
                            //calcul de la prochaine communication
                            //parametre contenant le delai en jours
                            #region création du suivi si soumission
                            if (NouvelleTransaction.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                            {
                                // ClientActiviteTemp is replaced by a new follow-up activity that
                                // keeps the type, client and user of the reused one, with the CRM
                                // submission status.
                                ClientActiviteTemp = new Activite(0, ClientActiviteTemp.IdTypeActivite, ClientActiviteTemp.IdClient, Activite.Category.suivi, ParametreTemp.StatutSoumission, ClientActiviteTemp.TypeAct, DateTime.Now, ClientActiviteTemp.IdUsager);
                                // The note is built while the activity still has id 0 and the
                                // follow-up text is still empty; both the activity id and the body
                                // are set further down, after the activity insert.
                                ClientNoteTemp = new Note(0, Auth.Usager.Id, "", Suivi.ToUpper(), DateTime.Now, Note.Type.note, false, ClientActiviteTemp.IdActivite, ClientActiviteTemp.DateDu, ParametreTemp.StatutSoumission, ClientActiviteTemp.Categorie);
                                if (Langue.IsAnglais())
                                {
                                    Suivi = "Track record" + Environment.NewLine + " Quotation created on " + DateTime.Now.Date.ToShortDateString();
                                }
                                else
                                {
                                    Suivi = "Suivi de dossier" + Environment.NewLine + " Soumission créée le " + DateTime.Now.Date.ToShortDateString();
                                }

                                // With no required date (null or the minimum date), the reminder
                                // falls the configured number of days after now; here the days are
                                // added even when the setting is zero.
                                if (NouvelleTransaction.DateRequise == null || NouvelleTransaction.DateRequise == DateTime.MinValue.Date)
                                {
                                    ClientActiviteTemp.DateDu = DateTime.Now.AddDays(ParametreTemp.NbrJoursDateRappelSoumission);
                                    ClientNoteTemp.DateNote = ClientActiviteTemp.DateDu;
                                }
                                else
                                {
                                    // With a required date, the reminder goes back the configured
                                    // number of days: required in 10 days with 3 days before gives
                                    // 7 days from today; required in 2 days would give yesterday,
                                    // so it is moved to now.
                                    ClientActiviteTemp.DateDu = NouvelleTransaction.DateRequise.Value.Date.AddDays(ParametreTemp.NbrJoursAvantDateRequise * -1);
                                    if (ClientActiviteTemp.DateDu.Value.Date < DateTime.Now.Date)
                                    {
                                        ClientActiviteTemp.DateDu = DateTime.Now;
                                    }
                                    ClientNoteTemp.DateNote = ClientActiviteTemp.DateDu;
                                }

                                ClientNoteTemp.Corps = Suivi.ToUpper();
                                ClientActiviteTemp.Details_note = Suivi.ToUpper();
                                ClientNoteTemp.Statut = false;
                                // The note starts as not done and is only marked done when the
                                // follow-up activity's status is nonSpecifie.
                                if (ClientActiviteTemp.Statut == Activite.Status.nonSpecifie)
                                {
                                    ClientNoteTemp.Statut = true;
                                }

                                // Activity and note refer to each other, so the order is insert
                                // activity, give its id to the note, insert the note, then update
                                // the activity with the note id.
                                ClientActiviteTemp.Insert2(ConnDuree);
                                ClientNoteTemp.IdActivite = ClientActiviteTemp.IdActivite;
                                ClientNoteTemp.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                ClientNoteTemp.Insert2(ConnDuree);
                                ClientActiviteTemp.IdNote = ClientNoteTemp.IdNote;
                                ClientActiviteTemp.Update2(ConnDuree, null, null, true);
                            }
                            #endregion
                            #endregion
                        }
                        else
                        {
                            string Suivi = string.Empty;
                            Activite ActiviteTemp = null;
                            Note NoteTemp = null;
                            #region création du suivi si soumission
                            if (NouvelleTransaction.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                            {
                                // No activity could be reused, so a new follow-up activity is
                                // created for the new quotation, assigned to its seller with the
                                // CRM submission status.
                                ActiviteTemp = new Activite(0, NouvelleTransaction.IdTransaction, NouvelleTransaction.IdClient, Activite.Category.suivi, ParametreTemp.StatutSoumission, Activite.TypeActivite.transaction, DateTime.Now, NouvelleTransaction.IdUsagerVendeur);
                                //calcul de la prochaine communication
                                //parametre contenant le delai en jours
                                if (NouvelleTransaction.DateRequise == null || NouvelleTransaction.DateRequise == DateTime.MinValue.Date)
                                {
                                    // Unlike the reused-activity branch, a reminder delay of zero
                                    // or less leaves the follow-up with no due date instead of a
                                    // due date of now.
                                    if (ParametreTemp.NbrJoursDateRappelSoumission > 0)
                                    {
                                        ActiviteTemp.DateDu = DateTime.Now.AddDays(ParametreTemp.NbrJoursDateRappelSoumission);
                                    }
                                    else
                                    {
                                        ActiviteTemp.DateDu = null;
                                    }
                                }
                                else
                                {
                                    // Same back-off from the required date as above, moved to now
                                    // when it would fall before today.
                                    ActiviteTemp.DateDu = NouvelleTransaction.DateRequise.Value.Date.AddDays(ParametreTemp.NbrJoursAvantDateRequise * -1);
                                    if (ActiviteTemp.DateDu.Value.Date < DateTime.Now.Date)
                                    {
                                        ActiviteTemp.DateDu = DateTime.Now;
                                    }
                                }
                                if (Langue.IsAnglais())
                                {
                                    Suivi = "Track record" + Environment.NewLine + " Quotation created on " + DateTime.Now.Date.ToShortDateString();
                                }
                                else
                                {
                                    Suivi = "Suivi de dossier" + Environment.NewLine + " Soumission créée le " + DateTime.Now.Date.ToShortDateString();
                                }
                                ActiviteTemp.Details_note = Suivi.ToUpper();
                                // The activity is inserted before the note is built so the note
                                // receives a real activity id; the activity is then updated with
                                // the note id.
                                ActiviteTemp.Insert2(ConnDuree);
                                NoteTemp = new Note(0, Auth.Usager.Id, "", Suivi.ToUpper(), DateTime.Now, Note.Type.note, false, ActiviteTemp.IdActivite, ActiviteTemp.DateDu, ParametreTemp.StatutSoumission, ActiviteTemp.Categorie);
                                // The note is marked done only when the configured submission
                                // status is nonSpecifie.
                                if (ParametreTemp.StatutSoumission == Activite.Status.nonSpecifie)
                                {
                                    NoteTemp.Statut = true;
                                }
                                NoteTemp.NoteDuSysteme = Note.NoteSysteme.nonusager;
                                NoteTemp.Insert2(ConnDuree);
                                ActiviteTemp.IdNote = NoteTemp.IdNote;
                                ActiviteTemp.Update2(ConnDuree, null, null, true);
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        // The client already has a lead for this transaction, so a new follow-up
                        // is created exactly as when no activity could be reused.
                        string Suivi = string.Empty;
                        Activite ActiviteTemp = null;
                        Note NoteTemp = null;
                        #region création du suivi si soumission
                        if (NouvelleTransaction.TypeTransaction == Transaction.TypeDeTransaction.soumission)
                        {
                            ActiviteTemp = new Activite(0, NouvelleTransaction.IdTransaction, NouvelleTransaction.IdClient, Activite.Category.suivi, ParametreTemp.StatutSoumission, Activite.TypeActivite.transaction, DateTime.Now, NouvelleTransaction.IdUsagerVendeur);
                            //calcul de la prochaine communication
                            //parametre contenant le delai en jours
                            if (NouvelleTransaction.DateRequise == null || NouvelleTransaction.DateRequise == DateTime.MinValue.Date)
                            {
                                // A delay of zero or less leaves the follow-up without a due date.
                                if (ParametreTemp.NbrJoursDateRappelSoumission > 0)
                                {
                                    ActiviteTemp.DateDu = DateTime.Now.AddDays(ParametreTemp.NbrJoursDateRappelSoumission);
                                }
                                else
                                {
                                    ActiviteTemp.DateDu = null;
                                }
                            }
                            else
                            {
                                // The reminder is set the configured number of days before the
                                // required date, and moved to now if that falls before today.
                                ActiviteTemp.DateDu = NouvelleTransaction.DateRequise.Value.Date.AddDays(ParametreTemp.NbrJoursAvantDateRequise * -1);
                                if (ActiviteTemp.DateDu.Value.Date < DateTime.Now.Date)
                                {
                                    ActiviteTemp.DateDu = DateTime.Now;
                                }
                            }
                            if (Langue.IsAnglais())
                            {
                                Suivi = "Track record" + Environment.NewLine + " Quotation created on " + DateTime.Now.Date.ToShortDateString();
                            }
                            else
                            {
                                Suivi = "Suivi de dossier" + Environment.NewLine + " Soumission créée le " + DateTime.Now.Date.ToShortDateString();
                            }
                            ActiviteTemp.Details_note = Suivi.ToUpper();
                            // Insert, note insert and update run in this order so the activity and
                            // note end up linked both ways.
                            ActiviteTemp.Insert2(ConnDuree);
                            NoteTemp = new Note(0, Auth.Usager.Id, "", Suivi.ToUpper(), DateTime.Now, Note.Type.note, false, ActiviteTemp.IdActivite, ActiviteTemp.DateDu, ParametreTemp.StatutSoumission, ActiviteTemp.Categorie);
                            if (ParametreTemp.StatutSoumission == Activite.Status.nonSpecifie)
                            {
                                NoteTemp.Statut = true;
                            }
                            NoteTemp.NoteDuSysteme = Note.NoteSysteme.nonusager;
                            NoteTemp.Insert2(ConnDuree);
                            ActiviteTemp.IdNote = NoteTemp.IdNote;
                            ActiviteTemp.Update2(ConnDuree, null, null, true);
                        }
                        #endregion
                    }
                }
                #endregion

                #region recuperation de toutes les lignes de transaction
                // Detail lines are read from the source transaction on every pass, so each copy
                // starts from the same source lines.
                List<Transaction.Detail> LstDetail = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransac(ConnDuree, transactionEnCours.IdTransaction);
                #endregion

                #region Creation de la nouvelle ligne suivi
                // A tracking header marks the creation of the new transaction before its lines are
                // added.
                SuiviTransaction.Entete SuiviEntete = new SuiviTransaction.Entete(ConnDuree, DateTime.Now, NouvelleTransaction.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleTransaction, NouvelleTransaction.IdSuccursale, false);
                SuiviEntete.Insert2(ConnDuree);
                #endregion

                #region Creation de ligne suivi transaction (compilation des numéros de transaction)
                // With references 1051 and 1052 the text becomes "# 1051" then "# 1051, # 1052".
                if (PremierTransac)
                {
                    StringNoTransacCopier = "# " + NouvelleTransaction.Reference;
                    PremierTransac = false;
                }
                else
                {
                    StringNoTransacCopier = StringNoTransacCopier + ", # " + NouvelleTransaction.Reference;
                }
                #endregion

                #region copier les groupes
                // Groups are copied with their order and name; the new list is used below to move
                // each line into the group with the same order.
                List<Transaction.Groupe> lstGroupe = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstGroupeExistantParTransac(ConnDuree, transactionEnCours.IdTransaction);
                List<Transaction.Groupe> lstNouveauGroupe = new List<Transaction.Groupe>();
                foreach (var item in lstGroupe)
                {
                    Transaction.Groupe TempGroupe = new Transaction.Groupe(0, NouvelleTransaction.IdTransaction, item.Ordre, item.Nom);
                    TempGroupe.Insert(ConnDuree);
                    lstNouveauGroupe.Add(TempGroupe);
                }
                #endregion

                #region Copier les ensembles dans la transaction
                List<Transaction.EnsembleProduit> lstEnsProd = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstTransactionEnsembleProduitParIdTransaction(ConnDuree, transactionEnCours.IdTransaction);
                List<Transaction.EnsembleProduit> lstNouvelEnsProd = new List<Transaction.EnsembleProduit>();
                foreach (var item in lstEnsProd)
                {
                    // IdTransaction holds the new quotation's id, set after its insert, so the
                    // product set is attached to the copy.
                    Transaction.EnsembleProduit TempEnsProd = new Transaction.EnsembleProduit(0, IdTransaction, item.IdEnsemble, item.Quantite, item.Description, item.Note, item.Piece, item.Prix);
                    TempEnsProd.Insert(ConnDuree);
                    // The source product-set id is kept on the new object so detail lines can be
                    // matched to their new set later in this pass.
                    TempEnsProd.VieuxIdTransactionEnsemble = item.IdTransactionEnsemble;
                    lstNouvelEnsProd.Add(TempEnsProd);
                }
                #endregion

                // Installation and material projects of the source are merged into one list, used
                // both for per-line cloning and for the general projects with no line.
                List<Projet> LstProjetInstall = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProjetInstallationParIdTransaction(ConnDuree, transactionEnCours.IdTransaction, false);
                LstProjetInstall.AddRange(Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProjetMateriauxParIdTransaction(ConnDuree, transactionEnCours.IdTransaction, false));

                foreach (var dtl in LstDetail)
                {
                    #region lignes non copiées
                    // Merchandise-return adjustment lines with no price or a zero price are not
                    // copied.
                    if (dtl.IdProduit == LeParametre.IdProduitAjustementRetourMarchandise && (dtl.Prix == null || dtl.Prix == 0))
                        continue;

                    // When the source is a purchase agreement, expense lines are left out of the
                    // quotation.
                    if (transactionEnCours.TypeTransaction == Transaction.TypeDeTransaction.bonDeVente && dtl.EstUneDepense)
                        continue;
                    #endregion

                    #region  rearrangement des lignes et du regroupement selon les groupements deja cree
                    // The new line keeps the source line number and starts with no group, which is
                    // only set when the group mapping succeeds.
                    Transaction.Detail TransacTemp = new Transaction.Detail(0, NouvelleTransaction.IdTransaction, null, dtl.Ligne);
                    Transaction.Groupe TranGrp = lstGroupe.Find(x => x.IdGroupe == dtl.IdGroupe);
                    if (TranGrp != null)
                    {
                        // Groups are matched by order: a line in source group 40 with order 2 goes
                        // to the new group with order 2; if several share an order, Find returns
                        // the first.
                        Transaction.Groupe GrpATransferer = lstNouveauGroupe.Find(x => x.Ordre == TranGrp.Ordre);
                        if (GrpATransferer != null)
                            TransacTemp.IdGroupe = GrpATransferer.IdGroupe;
                    }
                    #endregion

                    #region vérifier pour remettre l'id de l'ensemble nouvellement copié
                    Transaction.EnsembleProduit TransEnsProdTemp = null;
                    // Only lines that belong to a product set (id above zero) are relinked to the
                    // matching new set; other lines keep no set.
                    if (dtl.IdTransactionEnsemble != null && dtl.IdTransactionEnsemble > 0)
                        TransEnsProdTemp = lstNouvelEnsProd.Find(x => x.VieuxIdTransactionEnsemble == dtl.IdTransactionEnsemble);
                    #endregion

                    #region remplir la nouvelle ligne de transaction

                    TransacTemp.IdProduit = dtl.IdProduit;
                    TransacTemp.IdFournisseur = dtl.IdFournisseur;
                    TransacTemp.IdUniteMesure = dtl.IdUniteMesure;
                    TransacTemp.QteVendue = dtl.QteVendue;
                    TransacTemp.Cout = dtl.Cout;
                    TransacTemp.Prix = dtl.Prix;
                    TransacTemp.PrixRegulier = dtl.PrixRegulier;
                    TransacTemp.Escompte = dtl.Escompte;
                    TransacTemp.Description = dtl.Description;
                    TransacTemp.Piece = dtl.Piece;
                    TransacTemp.Note = dtl.Note;
                    TransacTemp.ProvisionTransport = dtl.ProvisionTransport;
                    if (TransEnsProdTemp != null)
                        TransacTemp.IdTransactionEnsemble = TransEnsProdTemp.IdTransactionEnsemble;
                    #endregion

                    #region Vérifie si le produit est une marchandise
                    Produit prod = null;
                    // The product is only loaded when the line has a product id above zero, and is
                    // used to find its category.
                    if (dtl.IdProduit != null && dtl.IdProduit > 0)
                    {
                        prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(ConnDuree, (int)dtl.IdProduit);

                    }
                    #endregion
                    #region Gestion des stocks
                    // Categories come from the cached list, not from the database.
                    Categories GestionDesStocks = null;
                    if (prod != null)
                        GestionDesStocks = Singleton.GetInstance.LstCategories2.Find(x => x.IdCategorie == prod.categorie);

                    // The stock id is copied only when the product's category has a reservation
                    // mode other than nonApplicable; otherwise the new line has no stock.
                    if (GestionDesStocks != null)
                        if (GestionDesStocks.ModeDeReservation != Categories.ModeReservation.nonApplicable)
                            TransacTemp.IdStock = dtl.IdStock;
                    #endregion

                    // The insert gives the new line its id, which the surcharge update, project
                    // clones, tracking and child-table copies below all use.
                    TransacTemp.Insert2(ConnDuree, null, null);

                    #region traiter les surcharges de l'achat
                    // Surcharge rates are updated on the line just inserted, before any linked
                    // rows are cloned.
                    Methodes.MiseAJourTauxSurchargeSurLigneTransaction(Conn.MySqlCommande, Singleton.GetInstance.Parametre, TransacTemp.IdLigneTransaction);
                    #endregion

                    #region s'il y a un projet relier a la ligne de transaction en creation, ajouter egalement dans le nouveau
                    List<Projet> LstNouveauProjet = new List<Projet>();
                    // Only projects attached to the source line are cloned here; projects with no
                    // line are handled after the loop.
                    LstNouveauProjet = LstProjetInstall.FindAll(p => p.IdLigneTransaction == dtl.IdLigneTransaction);
                    foreach (Projet p in LstNouveauProjet)
                    {
                        if (p.TypeDeLigne == Projet.TypeLigne.sousgroupe)
                        {
                            // A sub-group clone starts with zero cost and price, which are then
                            // built up from its installation details and activities.
                            Projet TempCloneGrp = new Projet(0, NouvelleTransaction.IdTransaction, p.IdGroupe, p.Description, p.Quantite, p.IdUnite, p.NbrLogement, p.TypeDeLigne, p.IdProduit, p.IdGroupeDerive, p.NomGroupe, TransacTemp.IdLigneTransaction, p.TypeDeCategorie, p.IdSousGroupe, 0, p.Modifie, 0, 0, p.Note, p.OrdreLigne, p.EstUnique);
                            TempCloneGrp.GenererDansLaSoumission = p.GenererDansLaSoumission;
                            #region Clone les lignes d'installations détaillé
                            List<Transaction.InstallationDetaille> LstTemp = Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(ConnDuree, dtl.IdLigneTransaction, false);
                            foreach (var ins in LstTemp)
                            {
                                Projet TempPrj = LstProjetInstall.Find(k => k.IdLigneInstallation == ins.IdInsDetaille);
                                if (TempPrj == null)
                                    continue;
                                // Each installation detail that has a project adds price times
                                // quantity times housing count: price 12, quantity 3 and 2 units
                                // add 72; a null price counts as 0.
                                TempCloneGrp.Prix += (ins.Prix == null ? 0 : (decimal)ins.Prix) * TempPrj.Quantite * TempPrj.NbrLogement;
                                TempCloneGrp.Cout += ins.Cout * TempPrj.Quantite * TempPrj.NbrLogement;
                            }
                            #endregion

                            #region Clone les activités
                            // Projects with the same sub-group id whose line id also equals that
                            // sub-group id add their price and cost, each multiplied by quantity
                            // and housing count.
                            foreach (var activity in LstProjetInstall.FindAll(k => k.IdSousGroupe == p.IdSousGroupe && k.IdLigneTransaction == p.IdSousGroupe))
                            {
                                TempCloneGrp.Prix += (activity.Prix * activity.Quantite * activity.NbrLogement);
                                TempCloneGrp.Cout += (activity.Cout * activity.Quantite * activity.NbrLogement);
                            }

                            TempCloneGrp.Insert(ConnDuree);
                            // The new project id is stored on the source project so the
                            // installation-detail copy below can find and update the clone.
                            p.IdProjectPourProchaineSoumission = TempCloneGrp.IdProjet;
                            #endregion
                        }
                        else
                        {
                            // Other project types take cost and price from the new transaction
                            // line, with null values stored as 0.
                            Projet TempClone = new Projet(0, NouvelleTransaction.IdTransaction, p.IdGroupe, p.Description, p.Quantite, p.IdUnite, p.NbrLogement, p.TypeDeLigne, p.IdProduit, p.IdGroupeDerive, p.NomGroupe, TransacTemp.IdLigneTransaction, p.TypeDeCategorie, p.IdSousGroupe, 0, p.Modifie, (TransacTemp.Cout == null ? 0 : (decimal)TransacTemp.Cout), (TransacTemp.Prix == null ? 0 : (decimal)TransacTemp.Prix), p.Note, p.OrdreLigne, p.EstUnique);
                            TempClone.GenererDansLaSoumission = p.GenererDansLaSoumission;
                            // Product-type project clones are always flagged as modified.
                            if (p.TypeDeLigne == Projet.TypeLigne.produits)
                            {
                                TempClone.Modifie = true;
                            }
                            TempClone.Insert(ConnDuree);
                            p.IdProjectPourProchaineSoumission = TempClone.IdProjet;
                        }
                    }
                    #endregion
                    #region Creation de la ligne suivi dans la soumission
                    // A tracking detail and a tracking header are written for each copied line,
                    // both with the new-line action.
                    SuiviTransaction.Detail SuivTransac = new SuiviTransaction.Detail(DateTime.Now, TransacTemp.IdLigneTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, NouvelleTransaction.IdSuccursale, TransacTemp.IdTransaction, ConnDuree);
                    SuivTransac.Insert2(ConnDuree);

                    SuiviTransaction.Entete SuivEnteTemp = new SuiviTransaction.Entete(ConnDuree, DateTime.Now, NouvelleTransaction.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.nouvelleLigne, NouvelleTransaction.IdSuccursale, false);
                    SuivEnteTemp.Insert2(ConnDuree);
                    #endregion

                    #region Clone la table liée à la ligne de transaction

                    #region Clone de la table PROCEDETRANSACTIONDETAIL
                    // Manufacturing processes of the source line are copied onto the new line with
                    // their cost, price, unit and option.
                    foreach (Transaction.Detail.DetailProcedeFabrication p in Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstProcedeParIdTransactionDetail(ConnDuree, dtl.IdLigneTransaction, Langue.IsAnglais(),false))
                    {
                        Transaction.Detail.DetailProcedeFabrication TempDetail = new Transaction.Detail.DetailProcedeFabrication(0, TransacTemp.IdLigneTransaction, p.IdProcedeFabrication, p.Cout, p.Prix, p.IdUniteMesure, p.OptionSupplementaire);
                        TempDetail.Insert(ConnDuree);
                    }
                    #endregion

                    #region Clone de la table TRANSACTIONDETAILINSTALLATION
                    // Installation details are copied in their order; the new detail's id is then
                    // used to repoint the cloned projects.
                    foreach (var ins in Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(ConnDuree, dtl.IdLigneTransaction, false))
                    {
                        Transaction.InstallationDetaille TempDetail = new Transaction.InstallationDetaille(0, TransacTemp.IdLigneTransaction, ins.Ordre);
                        TempDetail.IdProduit = ins.IdProduit;
                        TempDetail.IdUniteMesure = ins.IdUniteMesure;
                        TempDetail.Description = ins.Description;
                        TempDetail.Quantite = ins.Quantite;
                        TempDetail.Cout = ins.Cout;
                        TempDetail.Prix = ins.Prix;
                        TempDetail.Note = ins.Note;
                        TempDetail.Piece = ins.Piece;
                        TempDetail.Insert2(ConnDuree);

                        foreach (Projet p in LstProjetInstall.FindAll(x => x.IdLigneInstallation == ins.IdInsDetaille))
                        {
                            // The clone is loaded through the id stored on the source project
                            // during project cloning, so that cloning must run before this copy.
                            Projet TempPrj = Singleton.GetInstance.GetDatabase2.GetFacturation.GetProjetParIdProjet(ConnDuree, p.IdProjectPourProchaineSoumission);

                            // The cloned project is moved to the new installation detail and takes
                            // that detail's price (0 when null) and cost.
                            TempPrj.IdLigneInstallation = TempDetail.IdInsDetaille;
                            TempPrj.Prix = TempDetail.Prix == null ? 0 : (decimal)TempDetail.Prix;
                            TempPrj.Cout = TempDetail.Cout;
                            TempPrj.Update(ConnDuree);
                        }
                    }
                    #endregion

                    #region Clone de la table INSTALLATIONCONTROLE
                    // The installation control header is copied only when the source line has one,
                    // and only its markup is carried over.
                    Transaction.ControleIns Temp = Singleton.GetInstance.GetDatabase2.GetControleInstallation.GetControle(ConnDuree, dtl.IdLigneTransaction);
                    if (Temp != null)
                    {
                        Transaction.ControleIns TempIns = new Transaction.ControleIns(TransacTemp.IdLigneTransaction);
                        TempIns.Majoration = Temp.Majoration;
                        TempIns.Insert(ConnDuree);
                    }

                    // Control detail rows are copied even when there is no control header.
                    foreach (Transaction.ControleIns.Detail ins in Singleton.GetInstance.GetDatabase2.GetControleInstallation.GetLstDetailParIdLigneTransac(ConnDuree, dtl.IdLigneTransaction))
                    {
                        Transaction.ControleIns.Detail TempDetail = new Transaction.ControleIns.Detail(0, TransacTemp.IdLigneTransaction, ins.Ordre);
                        TempDetail.Description = ins.Description;
                        TempDetail.Quantite = ins.Quantite;
                        TempDetail.IdUniteMesure = ins.IdUniteMesure;
                        TempDetail.Cout = ins.Cout;
                        TempDetail.IdProduit = ins.IdProduit;
                        TempDetail.Prix = ins.Prix;
                        TempDetail.Insert(ConnDuree);
                    }
                    #endregion

                    #endregion
                }


                #region Creation des projets généraux qui n'ont pas de ligne transaction. Exemple : Calcul de coût (Aluminium, Vitre, Vinyle...) supplementaire dans statistique de calcul
                // Projects with no transaction line, such as extra cost calculations, are copied
                // once per copy with their original cost and price.
                foreach (Projet p in LstProjetInstall.FindAll(x => x.IdLigneTransaction == 0))
                {
                    Projet TempClone = new Projet(0, NouvelleTransaction.IdTransaction, p.IdGroupe, p.Description, p.Quantite, p.IdUnite, p.NbrLogement, p.TypeDeLigne, p.IdProduit, p.IdGroupeDerive, p.NomGroupe, 0, p.TypeDeCategorie, p.IdSousGroupe, 0, p.Modifie, p.Cout, p.Prix, p.Note, p.OrdreLigne, p.EstUnique);
                    TempClone.GenererDansLaSoumission = p.GenererDansLaSoumission;
                    // As with per-line clones, product-type general projects are flagged as
                    // modified.
                    if (p.TypeDeLigne == Projet.TypeLigne.produits)
                    {
                        TempClone.Modifie = true;
                    }
                    TempClone.Insert(ConnDuree);
                }
                #endregion

                #region geolocalisation

                // Every stored geolocation of the source transaction is read for the copy.
                List<RENSATIX.Entites.Transaction.GeolocalisationTransaction> LstGeo = RENSATIX.Entites.Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstGeolocalisationParIdTransaction(ConnDuree, transactionEnCours.IdTransaction);
                LstGeo.ForEach(t =>
                {
                    // The stored positions are copied and attached to the new quotation.
                    Transaction.GeolocalisationTransaction GeoTemp = new Transaction.GeolocalisationTransaction(0, IdTransaction, t.Longitude, t.Latitude);
                    GeoTemp.Insert(ConnDuree);
                });

                #endregion
                // Purchase surcharges are recalculated for the whole new quotation once all its
                // lines and linked rows exist.
                Methodes.CalculerSurchargeAchat(Conn.MySqlCommande,
                                                    NouvelleTransaction.IdTransaction,
                                                    NouvelleTransaction,
                                                    Auth.Usager.Id,
                                                    Singleton.GetInstance.LstCategories2,
                                                    Singleton.GetInstance.LstStatutInstallation,
                                                    Langue.IsAnglais());
            }
            #endregion

            #region Creation de la ligne suivi dans le bon de vente A COPIER
            // The source transaction receives one tracking entry with the copy action, whose
            // comment lists every new reference; with no copies the comment is empty.
            SuiviTransaction.Entete SuiviEntete2 = new SuiviTransaction.Entete(ConnDuree, DateTime.Now, transactionEnCours.IdTransaction, Auth.Usager.Id, SuiviTransaction.ActionPosee.copierSoumission, transactionEnCours.IdSuccursale, false);
            SuiviEntete2.Commentaire = StringNoTransacCopier;
            SuiviEntete2.Insert2(ConnDuree);
            #endregion

            // The connection is only closed and disposed after the last insert, including the
            // entry on the source transaction.
            Conn.MySqlCommande.Connection.Close();
            Conn.Dispose();
            this.Cursor = Cursors.Default;

            // Opening the copy is only offered for a single copy, where IdTransaction is that
            // copy's id.
            if (NbCopie == 1)
            {
                Message = Langue.IsAnglais() ? "Do you want to display the copied quotation on screen?" : "Désirez-vous afficher la soumission copiée à l'écran?";
                if (MessageBox.Show(Message, "Attention", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // This form is closed and a new one opened on the copy in the same MDI parent;
                    // the method then returns without the completion message.
                    this.Close();
                    frmTransaction2 ecran = new frmTransaction2(IdTransaction);
                    ecran.MdiParent = this.MdiParent;
                    ecran.Show();
                    return;
                }
            }
            // Shown whenever the copy was not opened on screen, including when several copies were
            // made.
            Message = Langue.IsAnglais() ? "Copies completed" : "Copies complétées";
            MessageBox.Show(Message, "Attention");
        }
        #endregion
    }
}
