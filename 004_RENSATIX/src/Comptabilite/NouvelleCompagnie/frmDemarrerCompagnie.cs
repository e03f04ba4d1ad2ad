/*
 * Creates a company's MySQL database and fills it from everything the earlier steps collected.
 * Demarrer derives a database name from the company's abbreviated name and creates the database
 * through the server's mysql database. It then runs the Scripts\rensatix.sql schema and inserts
 * reference data from JSON files plus the user's entries inside one transaction. It reports
 * progress through Etat, which can be called from a worker thread. Demarrer stores
 * NomBaseDeDonnees, and Result reads it afterwards to show either the success message or the
 * failure message for the finished task's status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MySqlConnector;
using Newtonsoft.Json;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmCategoriesProduit;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmGrandLivre;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmInfoSociete;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmModesPaiement;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmTaxes;
using static RENSATIX.Comptabilite.NouvelleCompagnie.frmTermePaiement;

namespace RENSATIX.Comptabilite.NouvelleCompagnie
{
    // Dernière étape de l'assistant : crée la base de la compagnie (Scripts\rensatix.sql) et y écrit les données saisies aux étapes précédentes.
    public partial class frmDemarrerCompagnie : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// True when the installed UI culture is French; it chooses every status text shown by this
        /// form.
        /// </summary>
        private readonly bool fr = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr";
        /// <summary>
        /// Filled in by Demarrer before any database work starts, so Result can name the database
        /// even when a later step failed.
        /// </summary>
        public string NomBaseDeDonnees { get; private set; }

        public frmDemarrerCompagnie()
        {
            InitializeComponent();
            lblEtat.Text = fr ? "Création de la compagnie en cours..." : "Creating the company...";
        }

        /// <summary>
        /// Demarrer can run off the UI thread, so the label is updated through BeginInvoke when
        /// needed. The call posts the update and does not wait for the label to repaint.
        /// </summary>
        private void Etat(string texte)
        {
            if (InvokeRequired) BeginInvoke((Action)(() => lblEtat.Text = texte)); else lblEtat.Text = texte;
        }

        private static void Exec(MySqlCommand cmd, string sql, params object[] valeurs)
        {
            cmd.Parameters.Clear();
            for (int i = 0; i < valeurs.Length; i++) cmd.Parameters.AddWithValue("@p" + i, valeurs[i] ?? DBNull.Value);
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
        }

        /// <summary>
        /// Loads a JSON array of T from the Scripts folder beside the executable. It throws if the
        /// file is absent or is not a JSON list.
        /// </summary>
        private static List<T> Json<T>(string fichier) => JsonConvert.DeserializeObject<List<T>>(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", fichier)));

        public void Demarrer(InfoSociete info, frmRecevable.Recevable recevable, frmParametresSupp.ParametresSupp parametresSupp, frmSuccursale.Succursale succursale, frmExerciceFinancier.Exercice exercice,
            List<GrandLivreJson> grandLivre, List<ModesPaiementJson> modesPmt, List<TermesPaiementJson> termesPmt, List<TaxesJson> taxes, List<GroupesTaxesJson> groupesTaxes, frmPayable.Payable payable, CategorieData categories)
        {
            // The database name keeps only lowercase ASCII letters, digits and underscores of
            // NomAbrege, or of Nom when NomAbrege is null. For example, "Plomberie Côté Inc."
            // becomes "plomberiectinc", because spaces, accented letters and the period are
            // dropped.
            NomBaseDeDonnees = new string((info.NomAbrege ?? info.Nom).ToLower().Where(c => (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '_').ToArray());
            // A name made only of dropped characters, such as "Éé", yields an empty string. That
            // input is rejected here, before anything is created on the server.
            if (NomBaseDeDonnees.Length == 0) throw new InvalidOperationException("Nom de base de données vide");

            Etat(fr ? "Création de la base de données..." : "Creating the database...");
            // The target database does not exist yet, so this connection opens the server's mysql
            // database to issue the CREATE DATABASE statement. The filtered name is inserted
            // between backticks.
            using (var cnn = new MySqlConnection(Util.GetConnectionString("mysql", false)))
            {
                cnn.Open();
                new MySqlCommand("create database `" + NomBaseDeDonnees + "` character set utf8mb4;", cnn).ExecuteNonQuery();
            }

            using (var cnn = new MySqlConnection(Util.GetConnectionString(NomBaseDeDonnees, false)))
            {
                cnn.Open();
                var cmd = cnn.CreateCommand();
                cmd.CommandTimeout = 600;
                // The whole schema script runs as a single command. The 600-second timeout on cmd
                // gives this long batch room to finish, and it stays in effect for every insert
                // that follows.
                cmd.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scripts", "rensatix.sql"));
                cmd.ExecuteNonQuery();

                Etat(fr ? "Enregistrement des données de la compagnie..." : "Saving the company data...");
                // Only the data inserts are inside this transaction. Because every Exec call
                // reuses cmd, each statement carries the transaction, as MySqlConnector requires
                // on a connection with an open transaction. Nothing is committed unless every
                // insert up to the Commit call succeeds.
                cmd.Transaction = cnn.BeginTransaction();
                // Every currency from devises.json is inserted, but only the one whose id equals
                // info.IdDevise gets activer "1". All the others are stored inactive.
                foreach (var d in Json<DeviseJson>("devises.json"))
                    Exec(cmd, "insert into devise (iddevise, activer, symbol, description_fr, description_an) values (@p0, @p1, @p2, @p3, @p4);", d.iddevise, d.iddevise == info.IdDevise ? "1" : "0", d.symbol, d.description_fr, d.description_an);
                // Countries are loaded before provinces because each province row carries an
                // idpays.
                foreach (var p in Json<PaysJson>("pays.json"))
                    Exec(cmd, "insert into pays_s (idpays, iso_code, nom_fr, nom_an) values (@p0, @p1, @p2, @p3);", p.idpays, p.iso_code, p.nom_fr, p.nom_an);
                foreach (var p in Json<ProvinceJson>("provinces.json"))
                    Exec(cmd, "insert into province_s (idprovince, idpays, iso_code, nom_fr, nom_an) values (@p0, @p1, @p2, @p3, @p4);", p.idprovince, p.idpays, p.iso_code, p.nom_fr, p.nom_an);

                Exec(cmd, "insert into parametre_compagnie (idparametre_compagnie, nom, adresse, ville, idpays, idprovince, code_postal, courriel, site_web, langue, nom_abrege, repertoire_solvaria) values (1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10);",
                    info.Nom, info.Adresse, info.Ville, info.IdPays, info.IdProvince, info.CodePostal, info.Courriel, info.SiteWeb, info.Langue, info.NomAbrege, info.RepertoireFichierSolvaria);
                // When no numbering sequence was entered, a default Sequence supplies the starting
                // numbers.
                var seq = info.SequenceDesNumeros ?? new InfoSociete.Sequence();
                // The default payment term id is sent as text here, while the recevable insert
                // below binds the same value as a number.
                Exec(cmd, "insert into parametre (numero, notransaction, noappelservice, noboncommande, nobonrequisition, nostock, nofacture, nogroupetaxedefaut, notermepaiementdefaut, numerotps, numerotvq, licencerbq, neq, defautprofit) values (1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12);",
                    seq.Reference, seq.AppelService, seq.BonCommande, seq.BonRequisition, seq.Stock, seq.Facture, recevable.IdGroupeTaxe, recevable.IdTermePmt.ToString(), parametresSupp.NumeroTps, parametresSupp.NumeroTvq, parametresSupp.LicenceRbq, parametresSupp.Neq, parametresSupp.ProfitDefaut);
                Exec(cmd, "insert into succursale (numero, nom, adresse, ville, idpays, idprovince, code_postal, statut, langue, logoprincipal) values (1, @p0, @p1, @p2, @p3, @p4, @p5, 1, @p6, @p7);",
                    succursale.Nom, succursale.Adresse, succursale.Ville, succursale.IdPays, succursale.IdProvince, succursale.CodePostal, succursale.Langue, succursale.Logo);

                // The company starts with fiscal year id 1, number 1, and it is open (fermer 0).
                Exec(cmd, "insert into exercice (idexercice, numero, description, debut, fin, fermer) values (1, 1, @p0, @p1, @p2, 0);", exercice.Description, exercice.Debut, exercice.Fin);
                // La période 0 reçoit les écritures d'ouverture à la fermeture de l'exercice précédent (frmFermerPeriode) : début de l'exercice, sans date de fin.
                Exec(cmd, "insert into exercice_periode (idexercice, ordre, debut, fin, description, fermer) values (1, 0, @p0, @p1, @p2, 0);", exercice.Debut, new DateTime(1, 1, 1), fr ? "Ouverture" : "Opening");
                // Regular periods are numbered from 1 after the opening period 0. For example,
                // twelve monthly periods get ordre 1 to 12. A null LstPeriodes leaves only the
                // opening period.
                int ordre = 1;
                foreach (var per in exercice.LstPeriodes ?? new List<Exercice.Periode>())
                    Exec(cmd, "insert into exercice_periode (idexercice, ordre, debut, fin, description, fermer) values (1, @p0, @p1, @p2, @p3, 0);", ordre++, per.Debut, per.Fin, per.Description);

                // These two inserts have no column list, so the value order must match the table's
                // column order. Institutions go in before the processing centres that refer to
                // them through idinstitution_financiere.
                foreach (var i in Json<InstitutionsFinanciereJson>("institutions_financiere.json"))
                    Exec(cmd, "insert into institution_financiere values (@p0, @p1, @p2, @p3);", i.idinstitution_financiere, i.numero, i.nom_fr, i.nom_an);
                foreach (var c in Json<CentralesTraitementJson>("centrales_de_traitement.json"))
                    Exec(cmd, "insert into institution_financiere_centrale values (@p0, @p1, @p2, @p3, @p4);", c.idinstitution_financiere_centrale, c.idinstitution_financiere, c.numero, c.ville_fr, c.ville_an);
                // The insert has no column list, so position decides each column. The literal 1s
                // and info.IdDevise fill fixed slots between the account's own fields.
                foreach (var c in grandLivre)
                    Exec(cmd, "insert into comptes_gl values(@p0, @p1, @p2, @p3, 1, @p4, @p5, @p6, 1, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15);", c.idcomptes_gl, c.numero, c.description, c.categorie, info.IdDevise,
                        c.compte_bancaire, c.no_cheque, c.defaut_depot_direct, c.idinstitution_financiere, c.idcentrale_traitement, c.numero_organisme_emetteur, c.numero_succursale, c.numero_compte, c.url_traitement_en_ligne, c.username, c.numero_fichier_dd_fournisseur);
                foreach (var m in modesPmt)
                    Exec(cmd, "insert into mode_paiement_s (idmode_paiement, nom, type, actif) values (@p0, @p1, @p2, @p3);", m.idmode_paiement, m.nom, m.type, m.actif);
                foreach (var t in termesPmt)
                    Exec(cmd, "insert into terme_paiement (idterme_paiement, numero, abreviation, description, type_terme, paiement_du, escompte, escompte_permis, type_periodicite) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8);",
                        t.idterme_paiement, t.numero, t.abreviation, t.description, t.type_terme, t.paiement_du, t.escompte, t.escompte_permis, t.type_periodicite);
                // Every tax is recorded in the company's chosen currency, whatever the tax entry
                // itself holds.
                foreach (var t in taxes)
                    Exec(cmd, "insert into taxe_s (idtaxe, numero, description, abbreviation, numero_taxe_entreprise, taux, idcompte_percue, idcompte_paye, iddevise, numero_dossier) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9);",
                        t.idtaxe, t.numero, t.description, t.abbreviation, t.numero_taxe_entreprise, t.taux, t.idcompte_percue, t.idcompte_paye, info.IdDevise, t.numero_dossier);
                // Each tax group gets up to two detail rows, in order 1 and 2. A tax id of zero or
                // less leaves its slot empty. For example, idtaxe1 = 3 and idtaxe2 = 0 produce
                // only one detail row.
                foreach (var g in groupesTaxes)
                {
                    Exec(cmd, "insert into taxe_s_groupe (idtaxe_groupe, numero, description, abreviation, actif, idpays, idprovince) values (@p0, @p1, @p2, @p3, 1, @p4, @p5);", g.idtaxe_groupe, g.numero, g.description, g.abreviation, g.idpays, g.idprovince);
                    if (g.idtaxe1 > 0) Exec(cmd, "insert into taxe_s_groupe_detail (idtaxe_groupe, idtaxe, ordre) values (@p0, @p1, 1);", g.idtaxe_groupe, g.idtaxe1);
                    if (g.idtaxe2 > 0) Exec(cmd, "insert into taxe_s_groupe_detail (idtaxe_groupe, idtaxe, ordre) values (@p0, @p1, 2);", g.idtaxe_groupe, g.idtaxe2);
                }

                // The single receivable ledger has id 1. IdCompteEcartCaisse is written to the
                // idcompte_arrondissement column.
                Exec(cmd, "insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, idcompte_esc_paiement, idcompte_charge_interet, idcompte_depot, idcompte_arrondissement, iddevise, actif, idcompte_depot_echantillon, idgroupe_taxe_defaut, idterme_paiement_defaut) values (1, 1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, 1, @p7, @p8, @p9);",
                    recevable.Description, recevable.IdCompteRecevoir, recevable.IdCompteEscPmt, recevable.IdCompteChargeInteret, recevable.IdCompteDepot, recevable.IdCompteEcartCaisse, info.IdDevise, recevable.IdCompteDepotEchantillon, recevable.IdGroupeTaxe, recevable.IdTermePmt);
                foreach (var m in recevable.LstModePaiement ?? new List<Recevable.ModePaiement>())
                    Exec(cmd, "insert into recevable_mode_paiement (idrecevable, idmode_paiement, idcompte_gl, actif) values (1, @p0, @p1, 1);", m.IdModePaiement, m.IdCompteGL);
                Exec(cmd, "insert into payable (idpayable, numero, description, idcompte_a_payer, idcompte_escompte, idcompte_transport, idcompte_escompte_pose, iddevise, idgroupe_taxe_defaut, actif, idcompte_frais_retour) values (1, 1, @p0, @p1, @p2, @p3, @p4, @p5, @p6, 1, @p7);",
                    payable.Description, payable.IdCompteAPayer, payable.IdCompteEscompte, payable.IdCompteTransport, payable.IdCompteEscomptePose, info.IdDevise, payable.IdGroupeTaxe, payable.IdCompteFraisRetour);
                // frmPayable.GetFormData always builds this list, so unlike the receivable list it
                // has no null fallback.
                foreach (var m in payable.LstModePaiement)
                    Exec(cmd, "insert into payable_mode_paiement (idpayable, idmode_paiement, idcompte_gl, actif) values (1, @p0, @p1, 1);", m.IdModePaiement, m.IdCompteGL);
                // The accounting settings point to receivable 1 and payable 1 by fixed id, so this
                // insert has to follow both of them.
                Exec(cmd, "insert into parametre_comptabilite (idparametre_comptabilite, iddevise_defaut, idrecevable_defaut, idcompte_gl_description_facture, idcompte_gl_mat_forfaitaire, idcompte_gl_ins_forfaitaire, idpayable_defaut) values (1, @p0, 1, @p1, @p2, @p3, 1);",
                    info.IdDevise, recevable.IdCompteDescriptionFacture, recevable.IdCompteMateriauxFacture, recevable.IdCompteInstallationFacture);

                foreach (var c in categories.LstCategories ?? new List<CategoriesJson>())
                    Exec(cmd, "insert into categories (idcategories, code, mode_reservation, aucune_incidence, retour, inclure_rapport_vente, aff_nbre_boite_livraison, ajuster_morceau, profit_minimum, calcul_profit, descriptionfr, descriptionan, idcompte_gl_vente, idcompte_gl_achat) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13);",
                        c.idcategories, c.code, c.mode_reservation, c.aucune_incidence, c.retour, c.inclure_rapport_vente, c.aff_nbre_boite_livraison, c.ajuster_morceau, c.profit_minimum, c.calcul_profit, c.descriptionfr, c.descriptionan, c.idcompte_gl_vente, c.idcompte_gl_achat);
                // The commit runs only after all the statements above have succeeded. If any
                // statement throws first, nothing reaches this line.
                cmd.Transaction.Commit();
            }
        }

        /// <summary>
        /// Only RanToCompletion counts as success. A Faulted or Canceled task shows the failure
        /// text.
        /// </summary>
        public void Result(TaskStatus statut)
        {
            string texte = statut == TaskStatus.RanToCompletion
                ? (fr ? "Votre compagnie est créée (base de données « " + NomBaseDeDonnees + " »)." : "Your company has been created (database \"" + NomBaseDeDonnees + "\").")
                : (fr ? "La création de la compagnie a échoué. Le détail est dans db_creation.log." : "The company creation failed. Details are in db_creation.log.");
            Etat(texte);
        }
    }
}
