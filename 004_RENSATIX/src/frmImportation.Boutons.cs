/*
 * Click handlers for an import form, split into two kinds of work. Most handlers clear the static
 * Importation.isClosing flag and store a new Thread in the shared newThread field. That thread
 * runs one static Importation routine on a fixed text file under params/IMPORTATION, passing this
 * form. The handler then calls SetButtons and paints its button green. button4_Click and
 * button5_Click_1 work differently: they run on the UI thread, read pipe-delimited files from
 * params, cut them into 2000-line batch files and push each batch into a MySQL table with LOAD
 * DATA LOCAL INFILE.
 */
using WELMEVEX;
using Google.Cloud.Storage.V1;
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
        #region Boutons
        /// <summary>
        /// The thread-starting handlers in this region follow this sequence: reset the flag, build
        /// a Thread whose lambda calls one Importation routine with a path and this form, start it,
        /// call SetButtons, and colour a button. The click returns as soon as the thread has
        /// started.
        /// </summary>
        private void btnSocietes_Click(object sender, EventArgs e)
        {
            // isClosing is static on Entites.Importation, so one value is shared by every run and
            // every form instance. It is set back to false before each new thread is created.
            Entites.Importation.isClosing = false;
            // This handler calls SetButtons both before the thread is built and after it starts.
            // The other thread-starting handlers call it only after Start.
            SetButtons(this);
            // BaseDirectory normally ends with a separator, so a base of C:\App\ gives
            // C:\App\params/IMPORTATION/i_societe.txt, which Windows path handling accepts.
            // Assigning newThread drops the reference to any thread started by an earlier click,
            // without waiting for that thread.
            newThread = new Thread(() => Importation.ImporterSociete(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_societe.txt", this));

            // Start returns at once, and the import then runs alongside the UI thread.
            newThread.Start();
            SetButtons(this);
            // Green records only that the import was launched. Nothing here waits for the thread
            // or checks whether the routine succeeded.
            btnSocietes.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// ImporterUsager on i_usager.txt. From here on, each handler calls SetButtons once, after
        /// Start.
        /// </summary>
        private void btnUsagers_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterUsager(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_usager.txt", this));
            newThread.Start();
            SetButtons(this);
            btnUsagers.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// The handler's name and the button it colours differ: it runs ImporterMouvementInventaire
        /// on i_mouvement.txt and paints btnMouvement.
        /// </summary>
        private void btnHistorique_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterMouvementInventaire(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_mouvement.txt", this));
            newThread.Start();
            SetButtons(this);
            btnMouvement.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// ImporterRabais reads i_rabais.txt, and btnRabais is marked.
        /// </summary>
        private void btnRabais_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterRabais(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_rabais.txt", this));
            newThread.Start();
            SetButtons(this);
            btnRabais.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs ImporterTypesAS on i_tas.txt and marks btnTypeAppel.
        /// </summary>
        private void btnAppel_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterTypesAS(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_tas.txt", this));
            newThread.Start();
            SetButtons(this);
            btnTypeAppel.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Among the routines started here, only ImporterFactures receives a third argument, true.
        /// Its effect is decided inside that routine.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterFactures(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_facture.txt", this, true));
            newThread.Start();
            SetButtons(this);
            btnFacturation.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// ImporterTypesBatiment on i_batiment.txt, marked on btnBatiment.
        /// </summary>
        private void btnBatiment_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterTypesBatiment(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_batiment.txt", this));
            newThread.Start();
            SetButtons(this);
            btnBatiment.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// ImporterCommande is the only routine here given two input files, i_achat1.txt then
        /// i_achat2.txt, both resolved against the same base directory.
        /// </summary>
        private void btnCommande_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterCommande(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_achat1.txt", AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_achat2.txt", this));
            newThread.Start();
            SetButtons(this);
            btnCommande.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs ImporterPiece on i_piece.txt and marks btnPiece.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterPiece(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_piece.txt", this));
            newThread.Start();
            SetButtons(this);
            btnPiece.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// ImporterTypesFourn reads i_type_f.txt, and btnTypeFS is marked.
        /// </summary>
        private void btnTypeFS_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterTypesFourn(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_type_f.txt", this));
            newThread.Start();
            SetButtons(this);
            btnTypeFS.BackColor = System.Drawing.Color.Green;
        }



        /// <summary>
        /// Runs Importation.AppelDeService on i_appel.txt and marks btnAppelService.
        /// </summary>
        private void button2_Click_2(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.AppelDeService(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_appel.txt", this));
            newThread.Start();
            SetButtons(this);
            btnAppelService.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Importation.Horaire reads i_horaire.txt, and btnHoraire is marked.
        /// </summary>
        private void btnHoraire_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.Horaire(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_horaire.txt", this));
            newThread.Start();
            SetButtons(this);
            btnHoraire.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs importerReparation on i_reparation.txt and marks btnReparation.
        /// </summary>
        private void btnReparation_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.importerReparation(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_reparation.txt", this));
            newThread.Start();
            SetButtons(this);
            btnReparation.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// i_livraison1.txt goes to importerLivraison. The companion file i_livraison2.txt is read
        /// by ImporterBonsDeCoupe in btnCoupe_Click, a separate click.
        /// </summary>
        private void btnLivraison_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.importerLivraison(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_livraison1.txt", this));
            newThread.Start();
            SetButtons(this);
            btnLivraison.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// importerRequisition reads i_requis.txt, and btnRequisition is marked.
        /// </summary>
        private void btnRequisition_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.importerRequisition(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_requis.txt", this));
            newThread.Start();
            SetButtons(this);
            btnRequisition.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// The handler name and button differ: it runs importerEntente on i_entente.txt and paints
        /// btnEntenteFourn.
        /// </summary>
        private void btnEntente_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.importerEntente(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_entente.txt", this));
            newThread.Start();
            SetButtons(this);
            btnEntenteFourn.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs ImporterReception on i_reception.txt and marks btnReception.
        /// </summary>
        private void btnReception_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterReception(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_reception.txt", this));
            newThread.Start();
            SetButtons(this);
            btnReception.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs ImporterMSurface on i_mesure.txt and marks btnMesSurface.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterMSurface(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_mesure.txt", this));
            newThread.Start();
            SetButtons(this);
            btnMesSurface.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// ImporterBonsDeCoupe reads i_livraison2.txt, the second of the two livraison files, and
        /// btnCoupe is marked.
        /// </summary>
        private void btnCoupe_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterBonsDeCoupe(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_livraison2.txt", this));
            newThread.Start();
            SetButtons(this);
            btnCoupe.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs ImporterNotes on i_noteF.txt and marks btnNote.
        /// </summary>
        private void button2_Click_3(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterNotes(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_noteF.txt", this));
            newThread.Start();
            SetButtons(this);
            btnNote.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs ImporterHistorique on i_hist.txt and marks btnHistoFacture.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterHistorique(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_hist.txt", this));
            newThread.Start();
            SetButtons(this);
            btnHistoFacture.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs ImporterEncaissement on i_paiement.txt and marks btnPaiements.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterEncaissement(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_paiement.txt", this));
            newThread.Start();
            SetButtons(this);
            btnPaiements.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs ImporterPJ on i_pj.txt and marks btnPiecesJointes.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.ImporterPJ(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_pj.txt", this));
            newThread.Start();
            SetButtons(this);
            btnPiecesJointes.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs entirely on the UI thread and touches neither isClosing nor newThread, so the click
        /// does not return until all five files are loaded. The files go in this order: TEMPENTETE
        /// into transaction, TEMPDETAIL into detail_transaction, TRANSITIONFACTURATION into
        /// transition_facturation, TEMPFACTURE into facture, and TAXEFACTURE into taxefacture.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // The maximum equals the batch size, so the progress value counts lines within the
            // current batch and drops back to 0 after each flush, rather than tracking the whole
            // file.
            SetMax(2000);
            // INSERTION DE L'ENTÊTE
            System.IO.StreamReader SR = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTETE.txt");
            // One connection and one command serve every load in this method. The connection is
            // opened once here and closed only after the last file.
            MySqlConnection cnn = new MySqlConnection(Util.GetConnectionString(null, true, null));
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = cnn;
            cmd.Connection.Open();
            string ligne;
            string fichier;
            int cnt = 0;
            List<string> lstTemp = new List<string>();
            // max holds the raw ExecuteScalar result, which is concatenated as text into the ALTER
            // TABLE statement.
            object max;

            // Lines are buffered unchanged. Each line must already hold pipe-separated fields in
            // the order of the column list (27 columns for transaction), because nothing here
            // parses or checks them.
            while ((ligne = SR.ReadLine()) != null)
            {
                lstTemp.Add(ligne);
                cnt++;
                SetProgress(cnt);
                SetQuantite(cnt.ToString());
                // Batch flush. For a 4500-line file, batches of 2000 load at the 2000th and 4000th
                // lines, and the remaining 500 load after the loop.
                if (cnt == 2000)
                {
                    // The file is overwritten for every batch. WriteAllLines ends each line with
                    // Environment.NewLine, which is CR LF on Windows and matches LINES TERMINATED
                    // BY. UTF8Encoding(false) writes no byte order mark, so no BOM bytes precede
                    // the first field of the first row.
                    System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTETE2.txt", lstTemp, new UTF8Encoding(false));
                    fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTETE2.txt";
                    cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE transaction FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n' (Id,IdSuccursale,IdUsagerVendeur,IdUsagerVenderModifier,idTypeBatiment,Reference,TypeTransaction,NoClient,NomClient,CommandeClient,DateTransaction,ExemptionTPS,ExemptionTVP,ExpedieA1,ExpedieA2,ExpedieA3,ExpedieA4,DateTransfert,DateRequise,TotalTransaction,TVP,TPS,TauxTVP,TauxTPS,ExpediePar,LibelleTaxe1,LibelleTaxe2);";
                    // MySQL treats a backslash as an escape inside string literals. The path
                    // C:\App\params\TEMPENTETE2.txt is therefore sent as
                    // C:\\App\\params\\TEMPENTETE2.txt and read back with single backslashes. The
                    // embedded CR and LF are not backslashes and stay as they are.
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    // A fresh list and a zero counter start the next batch of up to 2000 lines.
                    lstTemp = new List<string>();
                    cnt = 0;
                    // Rows carry explicit Id values, so after each batch AUTO_INCREMENT is moved
                    // one past the highest id. For example, a highest id of 4500 gives
                    // AUTO_INCREMENT = 4501, so later inserts without an Id continue after the
                    // imported rows.
                    cmd.CommandText = "select max(id) + 1 from transaction;";
                    max = cmd.ExecuteScalar();
                    cmd.CommandText = "ALTER TABLE transaction AUTO_INCREMENT = " + max + ";";
                    cmd.ExecuteNonQuery();
                }
            }
            // Leftover lines (fewer than 2000) load the same way once the reader is closed. If the
            // line count is a multiple of 2000 or the file is empty, lstTemp is empty, the batch
            // file is written empty and the load inserts no rows.
            SR.Close();
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPENTETE2.txt", lstTemp, new UTF8Encoding(false));
            fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPENTETE2.txt";
            cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE transaction FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(Id,IdSuccursale,IdUsagerVendeur,IdUsagerVenderModifier,idTypeBatiment,Reference,TypeTransaction,NoClient,NomClient,CommandeClient,DateTransaction,ExemptionTPS,ExemptionTVP,ExpedieA1,ExpedieA2,ExpedieA3,ExpedieA4,DateTransfert,DateRequise,TotalTransaction,TVP,TPS,TauxTVP,TauxTPS,ExpediePar,LibelleTaxe1,LibelleTaxe2);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();
            // lstTemp, cnt and the progress display are reset because all five sections reuse
            // them.
            lstTemp = new List<string>();
            cnt = 0;
            SetProgress(cnt);
            SetQuantite(cnt.ToString());

            // This adjustment covers the rows of the final partial batch.
            cmd.CommandText = "select max(id) + 1 from transaction;";
            max = cmd.ExecuteScalar();
            cmd.CommandText = "ALTER TABLE transaction AUTO_INCREMENT = " + max + ";";
            cmd.ExecuteNonQuery();


            // INSERTION DU DETAIL
            SR = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPDETAIL.txt");

            // Detail rows are loaded only after every header row. Each detail line supplies its
            // own IdTransaction field, and no lookup or check against transaction happens here.
            while ((ligne = SR.ReadLine()) != null)
            {
                lstTemp.Add(ligne);
                cnt++;
                SetProgress(cnt);
                SetQuantite(cnt.ToString());
                if (cnt == 2000)
                {
                    // TEMPDETAIL2.txt is overwritten per batch, with the same encoding and line
                    // endings as the header batches.
                    System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPDETAIL2.txt", lstTemp, new UTF8Encoding(false));
                    fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPDETAIL2.txt";
                    cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE detail_transaction FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(IdLigneTransaction,IdTransaction,NoFacture,Sequence,IdProduit,IdStock,Description,NoFournisseur,QteCommande,QteExpedie,QteASuivre,IdUniteMesure,Cout,Prix,EscomptePourcentage,Piece,Note,MontantPayeInstallation,IdBonDeCommande,DateFactureRensatix,DateFactureAcomba,FactureAcomba,Statut,IdSuccursale,FraisTransport,CommentaireProf,FraisTransportProfitabilite);";
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    lstTemp = new List<string>();
                    cnt = 0;
                    // Here the key column is idlignetransaction, so that is what sets
                    // detail_transaction's next AUTO_INCREMENT value.
                    cmd.CommandText = "select max(idlignetransaction) + 1 from detail_transaction;";
                    max = cmd.ExecuteScalar();
                    cmd.CommandText = "ALTER TABLE detail_transaction AUTO_INCREMENT = " + max + ";";
                    cmd.ExecuteNonQuery();
                }
            }
            SR.Close();
            // Final partial batch of detail lines, with the same empty-file behaviour as the
            // header section.
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPDETAIL2.txt", lstTemp, new UTF8Encoding(false));
            fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPDETAIL2.txt";
            cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE detail_transaction FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(IdLigneTransaction,IdTransaction,NoFacture,Sequence,IdProduit,IdStock,Description,NoFournisseur,QteCommande,QteExpedie,QteASuivre,IdUniteMesure,Cout,Prix,EscomptePourcentage,Piece,Note,MontantPayeInstallation,IdBonDeCommande,DateFactureRensatix,DateFactureAcomba,FactureAcomba,Statut,IdSuccursale,FraisTransport,CommentaireProf,FraisTransportProfitabilite);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();
            lstTemp = new List<string>();
            cnt = 0;
            SetProgress(cnt);
            SetQuantite(cnt.ToString());

            // Last AUTO_INCREMENT move for detail_transaction. No later section adjusts any
            // table's counter.
            cmd.CommandText = "select max(idlignetransaction) + 1 from detail_transaction;";
            max = cmd.ExecuteScalar();
            cmd.CommandText = "ALTER TABLE detail_transaction AUTO_INCREMENT = " + max + ";";
            cmd.ExecuteNonQuery();

            // INSERTION TRANSITION_FACTURATION
            SR = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TRANSITIONFACTURATION.txt");

            // Each line carries only idtransaction and nofacture. Unlike the two sections above,
            // no AUTO_INCREMENT is moved for this table.
            while ((ligne = SR.ReadLine()) != null)
            {
                lstTemp.Add(ligne);
                cnt++;
                SetProgress(cnt);
                SetQuantite(cnt.ToString());
                if (cnt == 2000)
                {
                    // TRANSITIONFACTURATION2.txt is overwritten per batch and loaded into the
                    // two-column list.
                    System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TRANSITIONFACTURATION2.txt", lstTemp, new UTF8Encoding(false));
                    fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TRANSITIONFACTURATION2.txt";
                    cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE transition_facturation FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransaction,nofacture);";
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    lstTemp = new List<string>();
                    cnt = 0;
                }
            }
            SR.Close();
            // Leftover pairs after the loop are loaded here.
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TRANSITIONFACTURATION2.txt", lstTemp, new UTF8Encoding(false));
            fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TRANSITIONFACTURATION2.txt";
            cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE transition_facturation FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(idtransaction,nofacture);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();
            lstTemp = new List<string>();
            cnt = 0;
            SetProgress(cnt);
            SetQuantite(cnt.ToString());

            // INSERTION FACTURE ACOMBA
            SR = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPFACTURE.txt");

            // TEMPFACTURE lines must hold the 11 facture fields in list order, from facture
            // through date_maj.
            while ((ligne = SR.ReadLine()) != null)
            {
                lstTemp.Add(ligne);
                cnt++;
                SetProgress(cnt);
                SetQuantite(cnt.ToString());
                if (cnt == 2000)
                {
                    // TEMPFACTURE2.txt is overwritten per batch and loaded into facture with
                    // backslashes doubled as above.
                    System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPFACTURE2.txt", lstTemp, new UTF8Encoding(false));
                    fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPFACTURE2.txt";
                    cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE facture FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(facture,date_facture,sous_total,taxe1,taxe2,taux_taxe1,taux_taxe2,libelle_taxe1,libelle_taxe2,facture_acomba,date_maj);";
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    lstTemp = new List<string>();
                    cnt = 0;
                }
            }
            SR.Close();
            // Final partial batch for facture. The progress reset below prepares the display for
            // the tax section.
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPFACTURE2.txt", lstTemp, new UTF8Encoding(false));
            fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPFACTURE2.txt";
            cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE facture FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(facture,date_facture,sous_total,taxe1,taxe2,taux_taxe1,taux_taxe2,libelle_taxe1,libelle_taxe2,facture_acomba,date_maj);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();
            lstTemp = new List<string>();
            cnt = 0;
            SetProgress(cnt);
            SetQuantite(cnt.ToString());

            // INSERTION DES TAXES
            SR = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TAXEFACTURE.txt");

            // The last section loads six fields per line into taxefacture, with id first.
            while ((ligne = SR.ReadLine()) != null)
            {
                lstTemp.Add(ligne);
                cnt++;
                SetProgress(cnt);
                SetQuantite(cnt.ToString());
                if (cnt == 2000)
                {
                    // TAXEFACTURE2.txt is overwritten per batch. As in the two sections before, no
                    // AUTO_INCREMENT change follows.
                    System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TAXEFACTURE2.txt", lstTemp, new UTF8Encoding(false));
                    fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TAXEFACTURE2.txt";
                    cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE taxefacture FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(id,nofacture,tauxtps,tauxtvp,note,type);";
                    cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
                    cmd.ExecuteNonQuery();
                    lstTemp = new List<string>();
                    cnt = 0;
                }
            }
            SR.Close();
            // After this final load, cnt and the progress display are not reset, so they keep the
            // count of the last partial tax batch.
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TAXEFACTURE2.txt", lstTemp, new UTF8Encoding(false));
            fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TAXEFACTURE2.txt";
            cmd.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE taxefacture FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(id,nofacture,tauxtps,tauxtvp,note,type);";
            cmd.CommandText = cmd.CommandText.Replace(@"\", @"\\");
            cmd.ExecuteNonQuery();

            // No transaction is opened here, so this code rolls back no batch that has already
            // executed if a later statement throws.
            cmd.Connection.Close();
            // Unlike the threaded handlers, green here is set only after all five loads have run.
            btnInsererFacturation.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs importerPayable1 on i_payable1.txt and marks btnPayableFournisseur.
        /// </summary>
        private void btnPayable1_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.importerPayable1(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_payable1.txt", this));
            newThread.Start();
            SetButtons(this);
            btnPayableFournisseur.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs importerPayable2 on i_payable2.txt and marks btnPayableFournService.
        /// </summary>
        private void btnPayable2_Click(object sender, EventArgs e)
        {
            Entites.Importation.isClosing = false;
            newThread = new Thread(() => Importation.importerPayable2(AppDomain.CurrentDomain.BaseDirectory + "params/IMPORTATION/i_payable2.txt", this));
            newThread.Start();
            SetButtons(this);
            btnPayableFournService.BackColor = System.Drawing.Color.Green;
        }

        /// <summary>
        /// Runs on the UI thread and loads TEMPMOUVEMENT.txt into mouvementinv in 2000-line
        /// batches. It goes through a ConnexionMySQL instance rather than a MySqlConnection and
        /// makes no progress updates or AUTO_INCREMENT change.
        /// </summary>
        private void button5_Click_1(object sender, EventArgs e)
        {
            ConnexionMySQL cn = new ConnexionMySQL();
            System.IO.StreamReader SR = new System.IO.StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPMOUVEMENT.txt");
            string ligne;
            string fichier;
            int cnt = 0;
            List<string> lstTemp = new List<string>();

            // Each line must already hold the 15 pipe-separated mouvementinv fields in list order.
            while ((ligne = SR.ReadLine()) != null)
            {
                lstTemp.Add(ligne);
                cnt++;
                if (cnt == 2000)
                {
                    // TEMPMOUVEMENT2.txt is overwritten for each batch, with no byte order mark
                    // and CR LF line ends.
                    System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPMOUVEMENT2.txt", lstTemp, new UTF8Encoding(false));
                    fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPMOUVEMENT2.txt";
                    // The statement is built the same way as in button4_Click: a double-quoted
                    // path, real CR LF characters inside the SQL quotes, and a 15-column list.
                    cn.Commande.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE mouvementinv FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(" +
                                           "idmouvementinv,idproduit,idStock,idUsager,numsucc,datemouvement,notransaction,commentaire,valeurmodifie,provenance,actionposee,enmain,reserve,commande,cout);";
                    // Backslashes in the path are doubled so MySQL's string escaping reads them
                    // back as single separators.
                    cn.Commande.CommandText = cn.Commande.CommandText.Replace(@"\", @"\\");
                    cn.ExecuteNonQuery();
                    // cn and its Commande are reused across batches, with Fermer called after
                    // every batch's ExecuteNonQuery.
                    cn.Fermer();
                    lstTemp = new List<string>();
                    cnt = 0;
                }
            }
            SR.Close();
            // The leftover lines, possibly none when the count is a multiple of 2000, are written
            // and loaded after the reader is closed.
            System.IO.File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPMOUVEMENT2.txt", lstTemp, new UTF8Encoding(false));
            fichier = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPMOUVEMENT2.txt";
            cn.Commande.CommandText = "LOAD DATA LOCAL INFILE " + '\u0022' + fichier + '\u0022' + "INTO TABLE mouvementinv FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(" +
                                   "idmouvementinv,idproduit,idStock,idUsager,numsucc,datemouvement,notransaction,commentaire,valeurmodifie,provenance,actionposee,enmain,reserve,commande,cout);";
            cn.Commande.CommandText = cn.Commande.CommandText.Replace(@"\", @"\\");
            // Final load, followed by one more Fermer on the same cn.
            cn.ExecuteNonQuery();
            cn.Fermer();
            // Green is set only after the final batch has been sent.
            btnInsererMouvement.BackColor = System.Drawing.Color.Green;
        }
        #endregion
    }
}
