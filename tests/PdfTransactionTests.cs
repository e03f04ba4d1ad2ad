/*
 * Renders invoices and a routing sheet to PDF through the program's own printing paths and checks
 * the result. The two invoice tests insert a client, a transaction and its lines, let
 * Methodes.ImprimerCourrielEnLot write the PDF into a new temporary folder, then read the text of
 * every page back with PdfSharp and look for neighbouring cells joined by "|". The routing-sheet
 * test only requires that a document comes back. Each test calls Connecter first, reads
 * Auth.Usager after it, and clears Auth.Usager in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: the customer copy of a transaction drawn with Syncfusion PDF (ImpTransaction.PDF), as
    // frmImpTransaction's batch e-mail writes one file per transaction.
    public class PdfTransactionTests
    {
        [Fact]
        public void La_facture_en_pdf_porte_le_client_et_les_lignes_de_la_transaction()
        {
            Connecter();
            // Ticks modulo 100000000 keeps the reference between 700000000 and 799999999, inside
            // int range and different from run to run, so client numbers, transactions and folders
            // of earlier runs are unlikely to clash; the inserted rows are not removed afterwards.
            int reference = 700000000 + (int)(DateTime.Now.Ticks % 100000000);
            string numeroClient = "PDF" + reference;
            // The trailing separator lets the file name be appended directly, as dossier +
            // reference + ".pdf" does below.
            var dossier = Path.Combine(Path.GetTempPath(), "pdf-" + reference) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dossier);
            try
            {
                Sql("insert into client_s (numero, nom, adresse, ville, code_postal, idpays, idprovince, langue, actif) values (@n, 'Tapis Laval', '5 boul. des Laurentides', 'Laval', 'H7G 2T1', 1, 1, 0, 1)", ("@n", numeroClient));
                // The insert returns no id, so the client is found again by its unique number.
                int idClient = Convert.ToInt32(Scalaire("select idclient from client_s where numero = @n", ("@n", numeroClient)));
                // Payment term 2 is what the "Net 30 jours" assertion below depends on; the seller
                // is the current Auth.Usager.
                Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement) values (@r, 1, @u, @c, @t, now(), 2)",
                    ("@r", reference), ("@u", Auth.Usager.Id), ("@c", idClient), ("@t", (int)Transaction.TypeDeTransaction.facture));
                int idTransaction = Convert.ToInt32(Scalaire("select idtransactions from transactions where reference = @r", ("@r", reference)));
                // Lines without product, group or set: those ids are null, as the code's own insert writes them.
                foreach (var (ligne, description, qte, prix) in new[] { (1, "Tapis berbère", 2m, 49.95m), (2, "Sous-tapis", 3m, 10m) })
                    Sql("insert into transactions_detail (idtransaction, idfacture, idproduit, idstock, idfournisseur, idunite_mesure, idgroupe, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description, idtransactions_ensemble, statut_commande, date_expedition) " +
                        "values (@t, null, null, null, null, null, null, @l, @q, @q, @p, @p, @d, null, null, null)", ("@t", idTransaction), ("@l", ligne), ("@q", qte), ("@p", prix), ("@d", description));

                // As frmImpTransaction does for a batch sent by e-mail (the transaction read as it reads it): one PDF per transaction in the folder.
                Methodes.ImprimerCourrielEnLot(new GetDatabase().GetFacturation.GetTransactionParId(idTransaction), 0, frmImpTransaction.Choix.courriel,
                    false, null, null, new PrinterSettings(), true, true, false, false, dossier);

                // The file is expected under the transaction reference; Import mode is enough to
                // read its pages.
                var doc = PdfReader.Open(dossier + reference + ".pdf", PdfDocumentOpenMode.Import);
                // Textes gives the texts found in a page's content; joining all pages' texts with
                // "|" turns adjacent cells into one string, so a whole row can be matched with a
                // single Contains.
                string texte = string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
                // One text per cell, in reading order: the client, the term, then each line (no, description, ordered, shipped, price, selling price, total) and the totals.
                Assert.Contains("Tapis Laval", texte);
                // Label and value are adjacent texts, so this also checks that the reference
                // follows its label directly.
                Assert.Contains("Notre référence/Reference No.|" + reference, texte);
                Assert.Contains("Conditions/Terms|Net 30 jours", texte);
                Assert.Contains(string.Join("|", "01", "Tapis berbère", 2m.ToString("n2"), 2m.ToString("n2"), 49.95m.ToString("C"), 49.95m.ToString("C"), 99.90m.ToString("C")), texte);
                Assert.Contains(string.Join("|", "02", "Sous-tapis", 3m.ToString("n2"), 3m.ToString("n2"), 10m.ToString("C"), 10m.ToString("C"), 30m.ToString("C")), texte);
                // The total is expected to equal the sum of the line totals, 99.90 + 30 = 129.90.
                Assert.Contains("TOTAL :|" + 129.90m.ToString("C"), texte);
            }
            finally
            {
                // The recursive delete removes the PDF with its folder; the database rows stay.
                Directory.Delete(dossier, true);
                Auth.Usager = null;
            }
        }

        // The routing sheet (ImpTransac.ImprimerFeuilleDeRoute, as frmFeuilleDeRoute prints it) for a stop whose customer name is empty (null).
        [Fact]
        public void La_feuille_de_route_en_pdf_se_genere_pour_un_arret_sans_nom_de_client()
        {
            Connecter();
            // One fixed id serves the vehicle and the service supplier; the leading deletes clear
            // rows a failed earlier run may have left before inserting them again.
            int id = 10970;
            Sql("delete from vehicule where idvehicule = @id; delete from fournisseur_s where idfournisseur = @id;" +
                "insert into vehicule (idvehicule, nom, idsuccursale) values (@id, 'Camion H70', 1);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, code_postal, idpays, idprovince, langue, actif, idpayable, iddevise, idtaxe_groupe, idterme_paiement) " +
                "values (@id, 'H70-F10970', 'Livreur H70', '12 rue des Métiers', 'Sherbrooke', 'J1H 1A1', 1, 1, 0, 1, 1, 1, 1, 1);", ("@id", id));
            try
            {
                var routage = new Routage(id, DateTime.Today) { IdVehicule = id, IdFournisseurService = id };
                // No client name is set on the stop, so that property stays null, which is the
                // case under test.
                var arret = new RENSATIX.VirtualMode.VmHoraireDuJour { Ordre = 1, Reference = id, AdresseClient = "5 boul. des Laurentides, Laval", Commentaire = "Sonner à la porte" };
                // The printer class, its nested AppelePar enum and ImprimerFeuilleDeRoute are all
                // reached by name, so renaming any of them breaks this test only when it runs.
                var type = typeof(Methodes).Assembly.GetType("RENSATIX.PDF.ImpTransac");
                var imp = Activator.CreateInstance(type, Enum.Parse(type.GetNestedType("AppelePar"), "feuilleDeRoute"));
                // Any exception thrown inside ImprimerFeuilleDeRoute comes out of Invoke wrapped
                // in a TargetInvocationException and fails the test; the assertion then only
                // requires a non-null result.
                var doc = type.GetMethod("ImprimerFeuilleDeRoute").Invoke(imp, new object[] { routage, new List<RENSATIX.VirtualMode.VmHoraireDuJour> { arret } });
                Assert.NotNull(doc);
            }
            finally
            {
                // Removes both fixed-id rows so the next run starts from the same state.
                Sql("delete from vehicule where idvehicule = @id; delete from fournisseur_s where idfournisseur = @id;", ("@id", id));
                Auth.Usager = null;
            }
        }

        /// <summary>
        /// A transaction whose branch number is missing from succursale must still print, with
        /// branch 1's name in the header.
        /// </summary>
        [Fact]
        public void La_facture_d_une_succursale_retiree_se_fait_en_pdf_au_nom_de_la_succursale_active()
        {
            Connecter();
            int reference = 700000000 + (int)(DateTime.Now.Ticks % 100000000);
            string numeroClient = "PDF" + reference;
            var dossier = Path.Combine(Path.GetTempPath(), "pdf-" + reference) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dossier);
            try
            {
                Sql("insert into client_s (numero, nom, adresse, ville, code_postal, idpays, idprovince, langue, actif) values (@n, 'Tapis Laval', '5 boul. des Laurentides', 'Laval', 'H7G 2T1', 1, 1, 0, 1)", ("@n", numeroClient));
                int idClient = Convert.ToInt32(Scalaire("select idclient from client_s where numero = @n", ("@n", numeroClient)));
                // The transaction was made at a branch that is no longer in the branch list.
                int succursaleRetiree = Convert.ToInt32(Scalaire("select coalesce(max(numero), 0) + 1000 from succursale"));
                // succursaleRetiree is the highest branch number plus 1000 (1000 on an empty
                // table; with a highest number of 12 it is 1012), so no branch row carries it.
                Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement) values (@r, @s, @u, @c, @t, now(), 2)",
                    ("@r", reference), ("@s", succursaleRetiree), ("@u", Auth.Usager.Id), ("@c", idClient), ("@t", (int)Transaction.TypeDeTransaction.facture));
                int idTransaction = Convert.ToInt32(Scalaire("select idtransactions from transactions where reference = @r", ("@r", reference)));
                // One line of 2 × 49.95; only the client and the branch name are checked here.
                Sql("insert into transactions_detail (idtransaction, idfacture, idproduit, idstock, idfournisseur, idunite_mesure, idgroupe, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description, idtransactions_ensemble, statut_commande, date_expedition) " +
                    "values (@t, null, null, null, null, null, null, 1, 2, 2, 49.95, 49.95, 'Tapis berbère', null, null, null)", ("@t", idTransaction));

                Methodes.ImprimerCourrielEnLot(new GetDatabase().GetFacturation.GetTransactionParId(idTransaction), 0, frmImpTransaction.Choix.courriel,
                    false, null, null, new PrinterSettings(), true, true, false, false, dossier);

                var doc = PdfReader.Open(dossier + reference + ".pdf", PdfDocumentOpenMode.Import);
                string texte = string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
                // The header prints the name in capitals.
                Assert.Contains(Convert.ToString(Scalaire("select nom from succursale where numero = 1")).ToUpper(), texte);
                Assert.Contains("Tapis Laval", texte);
            }
            finally
            {
                Directory.Delete(dossier, true);
                Auth.Usager = null;
            }
        }
    }
}
