/*
 * Accounting helpers built on the shared database singleton. The posting methods write the ledger
 * lines for a merchant refund payment. Each line goes through the caller's MySqlCommand, one pair
 * per payment detail plus a pair for any discount. The two period-range methods walk day by day
 * over the known periods to collect period ids, and AppliquerConditionsParPeriode turns such a
 * list into an SQL filter on an alias "e". PaiementEnRetard turns a payment term into an allowed
 * number of days. The template methods open the DevExpress designer on a new or stored layout, or
 * delete a stored one after clearing defaults that point to it.
 */
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.UserDesigner;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Comptabilite.Template;
using static RENSATIX.Entites.Singleton;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        public static void GenererInscriptionRemboursementMarchand(MySqlCommand commande, Fournisseur.Paiement pmt, Fournisseur fournisseur, Solvaria_Regroupement.ParametreSolvaria param, CompteGL compteBancaire)
        {
            // Looked up once and reused for every detail, and handed to the discount method so its
            // lines hit the same payable account.
            var compteAPayer = GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, param.IdCompteAPayer.Value);

            foreach (var dtlPmt in GetInstance.GetDatabase2.GetPaiementFournisseur.GetLstDetailPaiement(commande, pmt.IdPaiement))
            {
                //comme la facture donnait un crédit au compte du fournisseur, le paiement donne un débit
                Fournisseur.Paiement.GL gl = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compteAPayer.IdCompteGL, 1, 0, (dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit));
                // The raw amount is passed together with the side already chosen and the account
                // category, so SetMontant receives everything needed to place the amount.
                gl.SetMontant(dtlPmt.Montant, gl.EcritureDebitCredit, compteAPayer.CategorieDuCompte);
                gl.Insert2(commande);

                //comme il va dans un compte bancaire, c'est soustrait, donc le paiement donne un crédit
                Fournisseur.Paiement.GL gl2 = new Fournisseur.Paiement.GL(0, pmt.IdPaiement, dtlPmt.IdDetail, compteBancaire.IdCompteGL, 2, 0, (dtlPmt.Montant > 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit));
                gl2.SetMontant(dtlPmt.Montant, gl2.EcritureDebitCredit, compteBancaire.CategorieDuCompte);
                gl2.Insert2(commande);
                // A null or zero discount writes nothing extra, so a detail without a discount
                // yields exactly two ledger lines.
                if (dtlPmt.Escompte.HasValue && dtlPmt.Escompte.Value != 0)
                {
                    GenererEscompteRemboursementMarchand(commande, dtlPmt, param, compteAPayer);
                }
            }
        }


        public static void GenererEscompteRemboursementMarchand(MySqlCommand commande, Fournisseur.Paiement.Detail dtlPmt, Solvaria_Regroupement.ParametreSolvaria param, CompteGL compteAPayer)
        {
            //l'escompte est soustrait (de la réception en quelque sorte) mais elle est crédité au fournisseur'
            //comme la facture donnait un crédit au compte du fournisseur, le paiement donne un débit
            var commande2 = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, compteAPayer.IdCompteGL, 1, 0, (dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit));
            commande2.SetMontant(dtlPmt.Escompte.Value, commande2.EcritureDebitCredit, compteAPayer.CategorieDuCompte);
            commande2.Insert2(commande);

            // Read again on every call, so a payment with several discounted details performs one
            // lookup per detail.
            var compteEscompte = GetInstance.GetDatabase2.GetCompteGL.GetCompteParId(commande, param.IdCompteCommission.Value);
            //pour la différence, elle était débité à la facture du fournisseur'
            //comme la facture donnait un crédit à ce compte, le paiement donne un débit
            var commande3 = new Fournisseur.Paiement.GL(0, dtlPmt.IdPaiement, dtlPmt.IdDetail, compteEscompte.IdCompteGL, 2, 0, (dtlPmt.Escompte >= 0 ? EcritureComptable.Detail.DebitCredit.credit : EcritureComptable.Detail.DebitCredit.debit));
            commande3.SetMontant(dtlPmt.Escompte.Value, commande3.EcritureDebitCredit, compteEscompte.CategorieDuCompte);
            commande3.Insert2(commande);
        }

        /// <summary>
        /// Returns the ids of the periods from the last opening balance (or the start of accounting
        /// when there is none) up to an end date. Example: an opening balance in period 5 starting
        /// on the 1st of a month, monthly periods 5, 6 and 7, and an end date in the third month
        /// give [5, 6, 7]. Returns an empty list when both exercice and periodeDeFin are null.
        /// </summary>
        public static List<int> DeterminerPlageDePeriode(Exercice exercice, DateTime? date, Exercice.Periode periodeDeFin)
        {
            if (exercice == null && periodeDeFin == null)
            {
                return new List<int>();
            }

            // date is honoured only together with exercice. Without an exercice the end is
            // periodeDeFin.Fin and date is ignored.
            var dateFin = exercice != null && date != null ? date.Value : exercice != null ? exercice.Fin : periodeDeFin != null ? periodeDeFin.Fin : new DateTime(1, 1, 1);
            // The opening-balance period is put in the list first. The Contains check in the loop
            // then keeps it from being added again when the walk reaches it.
            var dernierSolde = GetInstance.GetDatabase.GetExercice.GetDernierSoldeOuverture(exercice, periodeDeFin);
            var periodesAbalayer = new List<int>();

            DateTime dateDebut;
            if (dernierSolde != null)
            {
                dateDebut = dernierSolde.Debut.Date;
                periodesAbalayer.Add(dernierSolde.IdPeriode);
            }
            else
                dateDebut = GetInstance.GetDatabase.GetExercice.GetDateDebutDeComptabilite().Date;

            var dateEnCours = dateDebut.Date;

            // All periods are loaded once. Find returns the first period containing a day, so if
            // periods overlapped, list order would decide which one is used.
            var lstPeriode = GetInstance.GetDatabase.GetExercice.GetLstPeriode();


            // Steps one day at a time and compares dates only, so times of day never matter. Days
            // outside every period are skipped. If the end date falls before the start, only the
            // opening-balance id (if any) is returned.
            while (dateEnCours.Date <= dateFin.Date)
            {
                var periode = lstPeriode.Find(p => dateEnCours.Date >= p.Debut.Date && dateEnCours.Date <= p.Fin.Date);
                if (periode == null)
                {
                    dateEnCours = dateEnCours.AddDays(1);
                    continue;
                }


                // Keeps each id once, in the order its first day is reached.
                if (!periodesAbalayer.Contains(periode.IdPeriode))
                    periodesAbalayer.Add(periode.IdPeriode);

                dateEnCours = dateEnCours.AddDays(1);
            }

            return periodesAbalayer;
        }

        /// <summary>
        /// Same day-by-day walk without any opening-balance lookup. It runs from exercice.Debut to
        /// date (or exercice.Fin), or, without an exercice, from periodeDe.Debut to periodeA.Fin.
        /// In that case both periods must be non-null because they are dereferenced.
        /// </summary>
        public static List<int> DeterminerPlageDePeriode(Exercice exercice, DateTime? date, Exercice.Periode periodeDe, Exercice.Periode periodeA)
        {
            List<int> lstIdPeriode = null;
            DateTime dateDebut;
            DateTime dateFin;
            if (exercice != null)
            {
                dateDebut = exercice.Debut;
                if (date != null)
                    dateFin = date.Value;
                else
                    dateFin = exercice.Fin;
            }
            else
            {
                dateDebut = periodeDe.Debut;
                dateFin = periodeA.Fin;
            }

            var lstPeriode = GetInstance.GetDatabase.GetExercice.GetLstPeriode();
            lstIdPeriode = new List<int>();
            // Not normalised to midnight here, but every comparison and step in the loop uses
            // .Date, so the time part has no effect.
            var dateEnCours = dateDebut;

            while (dateEnCours.Date <= dateFin.Date)
            {
                var periode = lstPeriode.Find(p => dateEnCours.Date >= p.Debut.Date && dateEnCours.Date <= p.Fin.Date);
                if (periode == null)
                {
                    dateEnCours = dateEnCours.AddDays(1);
                    continue;
                }

                if (!lstIdPeriode.Contains(periode.IdPeriode))
                    lstIdPeriode.Add(periode.IdPeriode);

                dateEnCours = dateEnCours.AddDays(1);
            }

            return lstIdPeriode;
        }

        /// <summary>
        /// Builds an OR filter to append to a query whose entries table is aliased "e". Example:
        /// [3, 4] gives "and (e.idperiode = 3 or e.idperiode = 4 ) ". An empty list returns an
        /// empty string, so no period filter is applied. A null list throws on Count.
        /// </summary>
        public static string AppliquerConditionsParPeriode(List<int> lstIdPeriode)
        {
            if (lstIdPeriode.Count <= 0)
                return string.Empty;

            string strRequetePeriode = "and (";
            bool premierCondition = true;
            foreach (var idPeriode in lstIdPeriode)
            {
                if (premierCondition)
                {
                    // The first id gets no "or", so the parenthesised group stays valid SQL. The
                    // ids are ints, so only digits are inserted into the text.
                    strRequetePeriode += string.Format("e.idperiode = {0} ", idPeriode);
                    premierCondition = false;
                }
                else
                    strRequetePeriode += string.Format("or e.idperiode = {0} ", idPeriode);
            }

            strRequetePeriode += ") ";


            return strRequetePeriode;
        }

        /// <summary>
        /// Computes the number of days allowed by the term (totalJour), optionally adds the term's
        /// grace days, then compares that number with the days from invoice to payment, or from
        /// invoice to today when unpaid. A null term is never late. A payable-on-delivery term is
        /// late only when the caller asks to treat it so.
        /// </summary>
        public static bool PaiementEnRetard(DateTime dateFacture, DateTime? datePaiement, TermePaiement terme, bool validerAvecDelaiSupplementaire, bool considererPayableSurLivraisonCommeEnRetard)
        {
            if (terme == null)
                return false;
            if (terme.TypeTerme == TermePaiement.TypeDeTerme.payableSurLivraison && considererPayableSurLivraisonCommeEnRetard)
                return true;

            if (terme.TypeTerme == TermePaiement.TypeDeTerme.payableSurLivraison)
                return false;

            var totalJour = 0;
            // Both operands are date-only, so TotalDays is a whole number and the conversion is
            // exact.
            var totalJourRetardDepuisFacturation = Convert.ToInt32((DateTime.Now.Date - dateFacture.Date).TotalDays);
            // -1 marks "no payment". A payment dated before the invoice also gives a negative
            // count, so it falls through to the unpaid branch and is judged against today.
            var totalJourPourPaiement = -1;
            if (datePaiement != null)
                totalJourPourPaiement = Convert.ToInt32((datePaiement.Value.Date - dateFacture.Date).TotalDays);

            switch (terme.TypeTerme)
            {
                //le cas du payable surLivraison est déjà traité (on retourne false si considererPayableSurLivraisonCommeEnRetard = false)
                case TermePaiement.TypeDeTerme.payableSurLivraison:
                    break;
                case TermePaiement.TypeDeTerme.payableSelonDateFacture:
                    // PaiementDu is the number of days after the invoice date. When it is null the
                    // allowance is 0, so any day after the invoice counts as late.
                    totalJour = terme.PaiementDu != null ? terme.PaiementDu.Value : 0;
                    break;
                // Due at the end of a month. Example: invoice on Jan 20 with NbreMoisSuivant 1
                // gives 31 - 20 = 11, plus 28 for a non-leap February, = 39 days, which is the
                // last day of February. A null or zero month count gives the end of the invoice
                // month.
                case TermePaiement.TypeDeTerme.payableFinDuMois:
                    //s'il faut être payé à la fin du mois, on ajoute tous les jours restant au mois pour le total
                    totalJour = DateTime.DaysInMonth(dateFacture.Date.Year, dateFacture.Date.Month) - dateFacture.Date.Day;
                    for (int i = 0; i < (terme.NbreMoisSuivant != null ? terme.NbreMoisSuivant.Value : 0); i++)
                    {
                        var date = dateFacture.Date.AddMonths(i + 1);
                        totalJour += DateTime.DaysInMonth(date.Year, date.Month);
                    }
                    break;
                // Due on a fixed day some months later. Example: invoice on Jan 20,
                // NbreMoisSuivant 2 and PaiementDu 10 give 11 + 28 (February, counted in full) +
                // 10 = 49 days, which is Mar 10. With zero or null months, PaiementDu is never
                // added and the due date is the end of the invoice month.
                case TermePaiement.TypeDeTerme.payableSelonDateFixe:

                    //s'il faut être payé à une date fixe, on ajoute tous les jours restant au mois pour le total et, à la fin, on ajoute la date fixe
                    totalJour = DateTime.DaysInMonth(dateFacture.Date.Year, dateFacture.Date.Month) - dateFacture.Date.Day;
                    for (int i = 0; i < (terme.NbreMoisSuivant != null ? terme.NbreMoisSuivant.Value : 0); i++)
                    {
                        var date = dateFacture.Date.AddMonths(i + 1);

                        //Si c'est le paiement du mois, on le compte au complet sinon, on le compte qu'à concurence du nombre de jour qu'il faut être payé
                        if (i + 1 < (terme.NbreMoisSuivant != null ? terme.NbreMoisSuivant.Value : 0))
                            totalJour += DateTime.DaysInMonth(date.Year, date.Month);
                        else
                            totalJour += terme.PaiementDu != null ? terme.PaiementDu.Value : 0;
                    }
                    break;
            }

            // Grace days are added only when the caller requests them and the term defines them,
            // which widens the allowance before either comparison.
            if (validerAvecDelaiSupplementaire && terme.VerificationPmtEnRetard != null)
                totalJour += terme.VerificationPmtEnRetard.Value;

            // A paid invoice is judged by its payment date, not by today. The test is strictly
            // greater, so paying on exactly the last allowed day is on time.
            if (totalJourPourPaiement > -1)
            {
                if (totalJourPourPaiement > totalJour)
                    return true;
                return false;
            }

            // Unpaid: late once today is past the allowance, counted from the invoice date.
            if (totalJourRetardDepuisFacturation > totalJour)
                return true;

            return false;
        }

        /// <summary>
        /// Opens the designer on a fresh report of the chosen type, in the interface language. The
        /// cursor shows busy while the report is built. Types without a case get an empty
        /// XtraReport. The call blocks until the modal designer dialog is closed.
        /// </summary>
        public static void NouvelleImpression(Form form, Template.Type type)
        {
            form.Cursor = Cursors.AppStarting;
            // The handler keeps the type and language and is wired to the designer through
            // mdiController_DesignPanelLoaded below. No template id is given, since this layout is
            // new.
            SaveCommandHandler cmdHandler = new SaveCommandHandler(type, Langue.IsAnglais() ? Entites.Parametre.Langue.anglais : Entites.Parametre.Langue.francais, null);

            XtraReport report;
            switch (type)
            {
                case Template.Type.chequeEcritureComptable:
                    if (Langue.IsAnglais())
                        report = new XtraRapportComptabilite.Cheque.XtraChequeAn(true);
                    else
                        report = new XtraRapportComptabilite.Cheque.XtraChequeFr(true);
                    break;
                case Template.Type.chequeFournisseur:
                    if (Langue.IsAnglais())
                        report = new XtraRapportFournisseur.Cheque.XtraChequeAn(true);
                    else
                        report = new XtraRapportFournisseur.Cheque.XtraChequeFr(true);
                    break;
                case Template.Type.conditionsDeVente:
                    report = new XtraRapportFacturation.XtraConditionsDeVente(true);
                    break;
                case Template.Type.etatDeCompteClient:
                    if (Langue.IsAnglais())
                        report = new XtraCourrielPersonnalise.XtraEtatDeCompteAn();
                    else
                        report = new XtraCourrielPersonnalise.XtraEtatDeCompteFr();
                    break;

                case Template.Type.avisPaiementFourn:
                    if (Langue.IsAnglais())
                        report = new XtraCourrielPersonnalise.XtraAvisDePaiementAn();
                    else
                        report = new XtraCourrielPersonnalise.XtraAvisDePaiementFr();
                    break;
                case Template.Type.conditionsDeVenteVerso:
                    report = new XtraRapportFacturation.XtraConditionsDeVenteVerso(true);
                    break;
                case Template.Type.ententeDePrixClient:
                    if (Langue.IsAnglais())
                        report = new XtraCourrielPersonnalise.XtraEntenteDePrixClientAn();
                    else
                        report = new XtraCourrielPersonnalise.XtraEntenteDePrixClientFr();
                    break;
                case Template.Type.demandeService:
                    if (Langue.IsAnglais())
                        report = new XtraCourrielPersonnalise.XtraDemandeServiceAn();
                    else
                        report = new XtraCourrielPersonnalise.XtraDemandeServiceFr();
                    break;
                default:
                    report = new XtraReport();
                    break;
            }


            // The document is generated before the designer is created, so the designer opens on a
            // built report.
            report.CreateDocument();
            var designer = CreateReportDesingTool(report, new DesignerLoadedEventHandler(cmdHandler.mdiController_DesignPanelLoaded));
            // Restored before ShowDesignerDialog, because that call does not return until the
            // designer is closed.
            form.Cursor = Cursors.Default;
            designer.ShowDesignerDialog();
        }

        /// <summary>
        /// Renvoi false si l'impression n'a pas pu être ouverte
        /// </summary>
        /// <param name="form"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool ModifierImpression(Form form, Template.Type type)
        {
            // Only templates of this type available to the current user are offered. An empty list
            // shows a message in the interface language and returns false without opening
            // anything.
            var lstTemplates = GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(type, Auth.Usager.Id, null, null);

            if (lstTemplates.Count == 0)
            {
                var msg = "There's no template created, please create one";
                if (!Langue.IsAnglais())
                    msg = "Il n'existe aucun modèle créé, veuillez en créer un nouveau";

                MessageBox.Show(msg, "Attention");
                return false;
            }

            // A null selection after the dialog closes means nothing was picked, and the method
            // returns false.
            var frm = new frmTemplate(false, lstTemplates);
            frm.ShowDialog();

            if (frm.ModeleSelectionne == null)
                return false;

            // Reloads the chosen template by id to get its stored layout and language. For most
            // types the report class is then picked from the template's language rather than the
            // interface language.
            Template template = Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(frm.ModeleSelectionne.IdTemplate, null, null);
            form.Cursor = Cursors.AppStarting;
            SaveCommandHandler cmdHandler = new SaveCommandHandler(type, template.Langue, null);
            XtraReport report;
            switch (type)
            {
                case Template.Type.chequeFournisseur:
                    if (template.Langue == Entites.Parametre.Langue.anglais)
                        report = new XtraRapportFournisseur.Cheque.XtraChequeAn(true);
                    else
                        report = new XtraRapportFournisseur.Cheque.XtraChequeFr(true);
                    break;
                case Template.Type.chequeEcritureComptable:
                    if (template.Langue == Entites.Parametre.Langue.anglais)
                        report = new XtraRapportComptabilite.Cheque.XtraChequeAn(true);
                    else
                        report = new XtraRapportComptabilite.Cheque.XtraChequeFr(true);
                    break;
                case Template.Type.conditionsDeVente:
                    report = new XtraRapportFacturation.XtraConditionsDeVente(false);
                    break;
                case Template.Type.etatDeCompteClient:
                    if (template.Langue == Entites.Parametre.Langue.anglais)
                        report = new XtraCourrielPersonnalise.XtraEtatDeCompteAn();
                    else
                        report = new XtraCourrielPersonnalise.XtraEtatDeCompteFr();
                    break;

                case Template.Type.avisPaiementFourn:
                    if (template.Langue == Entites.Parametre.Langue.anglais)
                        report = new XtraCourrielPersonnalise.XtraAvisDePaiementAn();
                    else
                        report = new XtraCourrielPersonnalise.XtraAvisDePaiementFr();
                    break;
                case Template.Type.ententeDePrixClient:
                    if (template.Langue == Entites.Parametre.Langue.anglais)
                        report = new XtraCourrielPersonnalise.XtraEntenteDePrixClientAn();
                    else
                        report = new XtraCourrielPersonnalise.XtraEntenteDePrixClientFr();
                    break;
                case Template.Type.demandeService:
                    if (Langue.IsAnglais())
                        report = new XtraCourrielPersonnalise.XtraDemandeServiceAn();
                    else
                        report = new XtraCourrielPersonnalise.XtraDemandeServiceFr();
                    break;
                default:
                    report = new XtraReport();
                    break;
            }

            // The stored layout is compressed. It is decompressed and loaded from XML over the
            // class's own layout, and the stream is disposed as soon as loading ends.
            using (MemoryStream stream = new MemoryStream(Methodes.DeCompressByteArray(template.Fichier)))
            {
                report.LoadLayoutFromXml(stream, false);
            }
            // The template name becomes the report's display name before the document is generated
            // and the designer opens.
            report.DisplayName = template.Nom;
            report.CreateDocument();
            var designer = CreateReportDesingTool(report, new DesignerLoadedEventHandler(cmdHandler.mdiController_DesignPanelLoaded));
            form.Cursor = Cursors.Default;
            designer.ShowDesignerDialog();
            return true;
        }

        /// <summary>
        /// Lets the user pick a template of the type, asks for confirmation, clears any default
        /// that points to it, then deletes it. Returns false on no templates, no selection, a "No"
        /// answer, or a template that cannot be reloaded. For supplier cheques, payable must be
        /// non-null because its default is read.
        /// </summary>
        public static bool SupprimerImpression(Form form, Template.Type type, Payable payable = null)
        {
            var lstTemplates = GetInstance.GetDatabase.GetTemplate.GetLstTemplatesParType(type, Auth.Usager.Id, null, null);

            if (lstTemplates.Count == 0)
            {
                var msg = "There's no template created";
                if (!Langue.IsAnglais())
                    msg = "Il n'existe aucun modèle créé";

                MessageBox.Show(msg, "Attention");
                return false;
            }

            var frm = new frmTemplate(true, lstTemplates);
            frm.ShowDialog();

            if (frm.ModeleSelectionne == null)
                return false;

            // Stays empty for types without a case, such as the default branch, so the
            // confirmation box then shows no question text.
            var msgAsk = string.Empty;
            switch (type)
            {
                case Template.Type.chequeFournisseur:
                    if (Langue.IsAnglais())
                        msgAsk = "Do you want to delete this supplier check format?";
                    else
                        msgAsk = "Désirez-vous supprimer ce format de chèque fournisseur?";
                    break;

                case Template.Type.chequeEcritureComptable:
                    if (Langue.IsAnglais())
                        msgAsk = "Do you want to delete this check format?";
                    else
                        msgAsk = "Désirez-vous supprimer ce format de chèque?";
                    break;

                case Template.Type.conditionsDeVente:
                case Template.Type.conditionsDeVenteVerso:
                    if (Langue.IsAnglais())
                        msgAsk = "Do you want to delete this term of sale?";
                    else
                        msgAsk = "Désirez-vous supprimer cette condition de vente?";
                    break;

                case Template.Type.etatDeCompteClient:
                    if (Langue.IsAnglais())
                        msgAsk = "Do you want to delete this account statement?";
                    else
                        msgAsk = "Désirez-vous supprimer cette état de compte?";
                    break;

                case Template.Type.avisPaiementFourn:
                    if (Langue.IsAnglais())
                        msgAsk = "Do you want to delete this payment notice?";
                    else
                        msgAsk = "Désirez-vous supprimer cet avis de paiement?";
                    break;

                case Template.Type.ententeDePrixClient:
                    if (Langue.IsAnglais())
                        msgAsk = "Do you want to delete this price agreement?";
                    else
                        msgAsk = "Désirez-vous supprimer cet entente de prix?";
                    break;

                case Template.Type.demandeService:
                    if (Langue.IsAnglais())
                        msgAsk = "Do you want to delete this service request?";
                    else
                        msgAsk = "Désirez-vous supprimer cette demande de service?";
                    break;
            }

            // Only an explicit No cancels. Nothing has been changed at this point.
            if (MessageBox.Show(msgAsk, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return false;

            // Reloaded by id so the deletion works on the stored record. If it is not found,
            // nothing is deleted and false is returned.
            Template template = Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetTemplate(frm.ModeleSelectionne.IdTemplate, null, null);

            if (template == null)
                return false;


            // Defaults are reset to 0 before the delete, so no supplier or accounting setting
            // keeps the id of a template that no longer exists. Other types have no default to
            // clear.
            switch (type)
            {
                case Template.Type.chequeFournisseur:
                    if (payable.IdChequeFournisseurDefaut == template.IdTemplate)
                    {
                        payable.IdChequeFournisseurDefaut = 0;
                        payable.Update();
                    }
                    break;

                case Template.Type.chequeEcritureComptable:
                    var paramCompta = new Entites.Parametre.Comptabilite();
                    if (paramCompta.IdChequeEcritureDefaut == template.IdTemplate)
                    {
                        paramCompta.IdChequeEcritureDefaut = 0;
                        paramCompta.Update();
                    }
                    break;
            }

            // Runs last, after any default update has been saved.
            template.Delete(null, null);
            return true;
        }

        /// <summary>
        /// Certains rapports d'Etat de compte ne renvoie aucun résultat s'il n'y a pas de transaction.
        /// Or, on veut quand même faire le suivi à ce client, donc on ajoute une entré vide dans la liste pour s'assurer d'avoir un état à montrer
        /// Même chose avec fourn
        /// </summary>
        /// <param name="lstEtatCompte"></param>
        /// <param name="clientDe"></param>
        /// <param name="clientA"></param>
        public static void HandleZeroResult(List<Client.RapportClient> lstEtatCompte, string clientDe, string clientA)
        {
            // Acts only when the result is empty and the range names a single client: From equals
            // To and is not blank. The untrimmed strings are compared, while the lookup uses the
            // trimmed number. The added row holds only identity and address fields, so a statement
            // can still be printed for a client with no transactions.
            if (lstEtatCompte.Count <= 0 && !string.IsNullOrWhiteSpace(clientDe) && clientDe == clientA)
            {
                var client = GetInstance.GetDatabase.GetClient.GetClientParNumero(clientDe.Trim());
                if (client != null)
                {
                    var province = GetInstance.GetDatabase.GetProvince.GetProvinceParId(client.IdProvince);
                    Client.RapportClient rapport = new Client.RapportClient();
                    rapport.IdClient = client.IdClient;
                    rapport.NumeroClient = client.Numero;
                    // Companies show Nom alone. Any other client type shows "Prenom Nom".
                    rapport.NomClient = client.TypeDeClient == Client.TypeClient.compagnie ? client.Nom : client.Prenom + " " + client.Nom;
                    rapport.AdresseClient1 = client.Adresse;
                    // Second address line in the form "Ville (NomAn) CodePostal". The province is
                    // assumed to be found, because its NomAn is read without a null check.
                    rapport.AdresseClient2 = client.Ville + " (" + province.NomAn + ") " + client.CodePostal;
                    rapport.LangueClient = client.LangueDuClient;
                    lstEtatCompte.Add(rapport);
                }
            }
        }

        /// <summary>
        /// Supplier version of the same single-entity padding. It also copies IdDevise so the empty
        /// statement still carries the supplier's currency. The province must be found for the
        /// address line.
        /// </summary>
        public static void HandleZeroResult(List<Fournisseur.RapportFournisseur> lstEtatCompte, string fournDe, string fournA)
        {
            if (lstEtatCompte.Count <= 0 && !string.IsNullOrWhiteSpace(fournDe) && fournDe == fournA)
            {
                var fourn = GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(fournDe.Trim());
                if (fourn != null)
                {
                    var province = GetInstance.GetDatabase.GetProvince.GetProvinceParId(fourn.IdProvince);
                    Fournisseur.RapportFournisseur rapport = new Fournisseur.RapportFournisseur();
                    rapport.IdFournisseur = fourn.IdFournisseur;
                    rapport.NumeroFournisseur = fourn.Numero;
                    rapport.NomFournisseur = fourn.Nom;
                    rapport.AdresseFournisseur1 = fourn.Adresse;
                    rapport.AdresseFournisseur2 = fourn.Ville + " (" + province.NomAn + ") " + fourn.CodePostal;
                    rapport.IdDevise = fourn.IdDevise;
                    lstEtatCompte.Add(rapport);
                }
            }
        }

        /// <summary>
        /// Builds a red text watermark running diagonally, at size 36 in the default watermark font
        /// family and with TextTransparency set to 97. ShowBehind false draws it over the page
        /// content. The caller attaches the returned object to a report.
        /// </summary>
        public static DevExpress.XtraReports.UI.XRWatermark CreateTextWatermark(string text)
        {
            DevExpress.XtraReports.UI.XRWatermark textWatermark = new DevExpress.XtraReports.UI.XRWatermark();
            textWatermark.Text = text;
            textWatermark.TextDirection = DevExpress.XtraPrinting.Drawing.DirectionMode.ForwardDiagonal;
            textWatermark.Font = new DevExpress.Drawing.DXFont(textWatermark.Font.Name, 36);
            textWatermark.ForeColor = Color.Red;
            textWatermark.TextTransparency = 97;
            textWatermark.ShowBehind = false;
            return textWatermark;
        }
    }
}
