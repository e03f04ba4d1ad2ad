using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public static partial class MethodesComptabilite
    {
        /// <summary>
        /// Inverse de SetMontant : un montant positif (ou nul) est du côté normal du compte (débit pour
        /// actif et dépenses, crédit pour passif, capitaux et revenus), un montant négatif de l'autre côté.
        /// </summary>
        public static EcritureComptable.Detail.DebitCredit GetDebitCredit(decimal montant, CompteGL compte)
        {
            bool debitNormal = compte.CategorieDuCompte == CompteGL.Categorie.actif || compte.CategorieDuCompte == CompteGL.Categorie.depenses;
            return (montant >= 0) == debitNormal ? EcritureComptable.Detail.DebitCredit.debit : EcritureComptable.Detail.DebitCredit.credit;
        }

        /// <summary>
        /// Signe le montant selon le côté et la catégorie, mêmes règles que Detail.SetMontant.
        /// </summary>
        public static void SetMontant(ref decimal montant, EcritureComptable.Detail.DebitCredit debitCredit, CompteGL.Categorie categorie)
        {
            bool debitNormal = categorie == CompteGL.Categorie.actif || categorie == CompteGL.Categorie.depenses;
            bool positif = debitCredit == EcritureComptable.Detail.DebitCredit.debit ? debitNormal :
                categorie == CompteGL.Categorie.capitaux || categorie == CompteGL.Categorie.passif || categorie == CompteGL.Categorie.revenus;
            if (positif) montant = Math.Abs(montant);
            else if (montant > 0) montant *= -1;
        }

        public static void DebitCreditEnter(object sender, EventArgs e)
        {
            if (sender is TextBox txt) txt.BeginInvoke(new Action(txt.SelectAll));
        }

        public static void DebitCreditLeave(object sender, EventArgs e)
        {
            if (sender is TextBox txt) txt.SelectionLength = 0;
        }

        /// <summary>
        /// Comptes de contrôle : comptes à recevoir des recevables et comptes à payer des payables.
        /// </summary>
        public static List<int> GetLstCompteControle()
        {
            List<int> lst = Singleton.GetInstance.GetDatabase.GetRecevable.GetLstRecevables(false).Select(r => r.IdCompteARecevoir).ToList();
            lst.AddRange(Singleton.GetInstance.GetDatabase.GetPayable.GetLstPayables(false).Select(p => p.IdCompteAPayer));
            return lst.Distinct().ToList();
        }

        /// <summary>
        /// L'exercice qui suit le dernier exercice : mêmes mois, un an plus tard.
        /// </summary>
        private static Exercice GetNouvelExercice(Exercice modele)
        {
            Exercice nouveau = new Exercice(0, 0, string.Empty, modele.Debut.AddYears(1), modele.Fin, 0, 0, false);
            int an = modele.Fin.Year + 1;
            nouveau.Fin = new DateTime(an, modele.Fin.Month, DateTime.DaysInMonth(an, modele.Fin.Month));
            return nouveau;
        }

        public static string GetNouvelleDescriptionAnneeFinanciere()
        {
            Exercice dernier = Singleton.GetInstance.GetDatabase.GetExercice.GetDerniereExercice();
            return dernier == null ? string.Empty : GetNouvelExercice(dernier).Description;
        }

        /// <summary>
        /// Crée l'exercice suivant le dernier, avec ses périodes copiées de celles du dernier exercice
        /// (même ordre et description, dates décalées d'un an ; la période 0, sans date de fin, garde la sienne).
        /// </summary>
        public static void CreerNouvelleExercice()
        {
            Exercice dernier = Singleton.GetInstance.GetDatabase.GetExercice.GetDerniereExercice();
            if (dernier == null) return;

            Exercice nouveau = GetNouvelExercice(dernier);
            nouveau.Insert();

            foreach (Exercice.Periode p in Singleton.GetInstance.GetDatabase.GetExercice.GetLstPeriodeParExercice(dernier.IdExercice))
            {
                DateTime debut = p.Debut.AddYears(1);
                DateTime fin = p.Ordre > 0 ? new DateTime(p.Fin.Year + 1, p.Fin.Month, DateTime.DaysInMonth(p.Fin.Year + 1, p.Fin.Month)) : p.Fin;
                new Exercice.Periode(0, nouveau.IdExercice, p.Ordre, debut, fin, p.Description, false).Insert();
            }
        }

        /// <summary>
        /// Balance de vérification : soldes de l'exercice (ou de la plage de périodes), bénéfice net de
        /// l'exercice précédent encore ouvert ajouté au compte de BNR, colonnes comparatives remplies
        /// depuis l'exercice ou la plage comparative, comptes sans solde ajoutés sur demande.
        /// </summary>
        public static List<CompteGL.AffBalance> GenererBalanceVerification(Exercice exercice, DateTime? date, Exercice.Periode periodeDe, Exercice.Periode periodeA, Exercice exercicePrecedent,
            int idSuccursale, Exercice exerciceComparatif, Exercice exercicePrecedentComparatif, Exercice.Periode periodeDeComparatif, Exercice.Periode periodeAComparatif,
            bool afficherCompteZero, RENSATIX.Entites.Parametre.Comptabilite param)
        {
            GetDatabase db = Singleton.GetInstance.GetDatabase;
            List<CompteGL> comptes = db.GetCompteGL.GetLstCompteGL();

            List<CompteGL.AffBalance> lst = GetBalance(exercice, date, periodeDe, periodeA, exercicePrecedent, idSuccursale, param);

            if (exerciceComparatif != null || (periodeDeComparatif != null && periodeAComparatif != null))
            {
                Exercice exoComparatif = exerciceComparatif ?? db.GetExercice.GetExercice(periodeDeComparatif.IdExercice);
                exercicePrecedentComparatif = db.GetExercice.GetExercicePrecedent(exoComparatif.Numero);

                // La date de coupure est reportée au même mois de l'exercice comparatif.
                DateTime? dateComparatif = null;
                if (exerciceComparatif != null && date != null)
                    for (DateTime d = exerciceComparatif.Fin; d.Date >= exerciceComparatif.Debut.Date; d = d.AddMonths(-1))
                        if (d.Month == date.Value.Month)
                        {
                            dateComparatif = new DateTime(d.Year, d.Month, Math.Min(date.Value.Day, DateTime.DaysInMonth(d.Year, d.Month)));
                            break;
                        }

                foreach (CompteGL.AffBalance c in GetBalance(exerciceComparatif, dateComparatif, periodeDeComparatif, periodeAComparatif, exercicePrecedentComparatif, idSuccursale, param))
                {
                    CompteGL.AffBalance b = lst.Find(l => l.IdCompte == c.IdCompte);
                    if (b == null)
                    {
                        b = new CompteGL.AffBalance(c.IdCompte, 0, 0, 0) { IdDevise = c.IdDevise };
                        lst.Add(b);
                    }
                    b.DebitComparatif = c.Debit;
                    b.CreditComparatif = c.Credit;
                }
            }

            if (afficherCompteZero)
                comptes.FindAll(c => !lst.Exists(b => b.IdCompte == c.IdCompteGL))
                    .ForEach(c => lst.Add(new CompteGL.AffBalance(c.IdCompteGL, 0, 0, 0) { IdDevise = c.IdDevise }));

            return lst.OrderBy(b => b.GetCompte(comptes)?.Numero).ToList();
        }

        private static List<CompteGL.AffBalance> GetBalance(Exercice exercice, DateTime? date, Exercice.Periode periodeDe, Exercice.Periode periodeA, Exercice exercicePrecedent, int idSuccursale, RENSATIX.Entites.Parametre.Comptabilite param)
        {
            GetDatabase db = Singleton.GetInstance.GetDatabase;
            List<CompteGL.AffBalance> lst = periodeDe != null && periodeA != null
                ? db.GetRapportComptabilite.GetLstBalanceParPeriode(periodeDe, periodeA, idSuccursale)
                : db.GetCompteGL.GetLstBalanceAvecCalculSoldeOuverture(exercice, date, periodeA, idSuccursale);

            // Tant que l'exercice précédent est ouvert, son bénéfice net n'est pas encore passé aux BNR.
            if (exercicePrecedent != null && !exercicePrecedent.Fermer)
            {
                decimal beneficeNet = db.GetRapportComptabilite.GetBeneficeNet(exercicePrecedent, null, null, idSuccursale);
                if (beneficeNet != 0)
                {
                    CompteGL.AffBalance bnr = lst.Find(b => b.IdCompte == param.IdCompteBNR);
                    if (bnr == null)
                    {
                        bnr = new CompteGL.AffBalance(param.IdCompteBNR, 0, 0, 0) { IdDevise = param.IdDeviseDefaut };
                        lst.Add(bnr);
                    }
                    if (beneficeNet > 0) bnr.Credit += beneficeNet;
                    else bnr.Debit += beneficeNet;
                }
            }
            return lst;
        }

        /// <summary>
        /// Écrit le fichier de dépôt direct (norme CPA 005, enregistrements de 1464 caractères) des
        /// paiements donnés, dans le dossier de l'usager ou le dossier temporaire. fileName reçoit le
        /// chemin du fichier. Retourne false si le fichier n'a pu être écrit.
        /// </summary>
        public static bool EnvoyerDepotDirect(CompteGL compte, List<Fournisseur.Paiement> lstPaiements, ref string fileName)
        {
            GetDatabase db = Singleton.GetInstance.GetDatabase;
            InstitutionFinanciere instFinance = db.GetInstitutionFinanciere.GetInstitutionFinanciereParId(compte.IdInstitutionFinanciere.Value);
            InstitutionFinanciere.Centrale centrale = db.GetInstitutionFinanciere.GetCentraleParId(compte.IdCentraleDeTraitement.Value);
            Devise devise = db.GetDevise.GetDeviseParId(compte.IdDevise);
            Parametre.InfoCompagnie info = new(null, null, true);
            RENSATIX.Entites.Parametre.Comptabilite.Usager usager = new(1, Auth.Usager.Id);

            string emetteur = compte.NumeroOrganismeEmetteur.PadLeft(10, '0');
            // Cette institution attend le numéro de fichier 0.
            string noFichier = (instFinance.Numero == "001" ? 0 : compte.NumeroFichierDDFournisseur.Value).ToString().PadLeft(4, '0');
            Func<decimal, string> cents = m => Math.Round(Math.Abs(m) * 100, 0, MidpointRounding.AwayFromZero).ToString("0", CultureInfo.InvariantCulture);

            int nbrOperation = 1, countFnr = 0;
            decimal totalMontant = 0;
            StringBuilder fichier = new StringBuilder();

            if (instFinance.Numero == "003")
                fichier.Append("$$AAPDCPA1464[PROD[NL$$\r\n");

            fichier.AppendFormat("A{0}{1}{2}0{3}{4}{5}{6}{7}{8}\r\n", nbrOperation.ToString().PadLeft(9, '0'), emetteur, noFichier,
                DateTime.Now.ToString("yy"), DateTime.Now.DayOfYear.ToString().PadLeft(3, '0'), centrale.Numero.PadLeft(5, '0'),
                "".PadLeft(20, ' '), Methodes.TruncateString(devise.IsoCode, 3).PadLeft(3, ' '), "".PadLeft(1406, ' '));
            nbrOperation++;

            foreach (Fournisseur.Paiement p in lstPaiements)
            {
                Fournisseur fourn = db.GetFournisseur.GetFournisseurParId(p.IdFournisseur, false);

                // Six segments de 240 caractères après un préfixe de 24 font un enregistrement C de 1464.
                if (countFnr == 0)
                {
                    fichier.AppendFormat("C{0}{1}{2}", nbrOperation.ToString().PadLeft(9, '0'), emetteur, noFichier);
                    countFnr = 24;
                }

                fichier.AppendFormat("{0}{1}0{2}{3}0{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}0{14}{15}{16}{17}{18}{19}{20}",
                    InstitutionFinanciere.TYPE_OPERATION_PMT_FACTURE,
                    cents(p.Montant).PadLeft(10, '0'),
                    p.Date.ToString("yy"),
                    p.Date.DayOfYear.ToString().PadLeft(3, '0'),
                    fourn.InstitutionDD.PadLeft(3, '0'),
                    fourn.SuccursaleDD.PadLeft(5, '0'),
                    Methodes.TruncateString(fourn.CompteDD, 12).PadRight(12, ' '),
                    "".PadLeft(22, '0'),
                    "".PadLeft(3, '0'),
                    Methodes.TruncateString(info.NomAbrege.Trim(), 15).PadRight(15, ' '),
                    Methodes.TruncateString(fourn.Nom, 30).Replace('É', 'E').PadRight(30, ' '),
                    Methodes.TruncateString(info.Nom, 30).Replace('É', 'E').PadRight(30, ' '),
                    emetteur,
                    Methodes.TruncateString(p.Numero.ToString(), 19).PadRight(19, ' '),
                    instFinance.Numero.PadLeft(3, '0'),
                    compte.NumeroSuccursale.Trim().PadLeft(5, '0'),
                    compte.NumeroCompte.Trim().PadRight(12, ' '),
                    "".PadRight(15, ' '),
                    "".PadRight(22, ' '),
                    "".PadRight(2, ' '),
                    "".PadRight(11, '0'));

                totalMontant += Math.Abs(p.Montant);
                countFnr += 240;

                if (countFnr == 1464)
                {
                    fichier.Append("\r\n");
                    countFnr = 0;
                    nbrOperation++;
                }
            }

            if (countFnr > 0)
            {
                fichier.AppendFormat("{0}\r\n", "".PadRight(1464 - countFnr, ' '));
                nbrOperation++;
            }

            fichier.AppendFormat("Z{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}\r\n", nbrOperation.ToString().PadLeft(9, '0'), emetteur, noFichier,
                "".PadRight(14, '0'), "".PadRight(8, '0'), cents(totalMontant).PadLeft(14, '0'), lstPaiements.Count.ToString().PadLeft(8, '0'),
                "".PadLeft(14, '0'), "".PadLeft(8, '0'), "".PadLeft(14, '0'), "".PadLeft(8, '0'), "".PadLeft(1352, ' '));

            string folder = string.IsNullOrWhiteSpace(usager.EmplacementFichierDepotDirect) ? Path.GetTempPath() : usager.EmplacementFichierDepotDirect;
            try
            {
                if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
                fileName = Path.Combine(folder, string.Format("DD{0}{1}.txt", noFichier, DateTime.Now.ToString("yyyyMMddHHmmss")));
                File.WriteAllText(fileName, fichier.ToString(), Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
    }
}
