/*
 * Reads and changes livraison data in a MySQL database through a MySqlCommand that the caller
 * creates and keeps. Each Livraison method works the same way. It binds its parameters, sets
 * CommandText, runs the command, maps the columns by position onto entity or view-model objects,
 * disposes the reader and clears the parameters. The command is left ready for the next method, so
 * calls can follow one another on one command. The caller decides the connection and any
 * transaction. Horaire only gets a parameterless constructor here.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Windows;
using ControlesRensatix;
using System.Xml.Serialization;
namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {

        public partial class Livraison
        {
            /// <summary>
            /// Builds the work-order lines of transaction idTransac for import. A transaction line
            /// counts only if its product's category has aucune_incidence 1 or 3. It also needs at
            /// least one installation or control detail whose product is absent, has no category,
            /// or has a category with aucune_incidence 1 or 3. A line with no qualifying detail
            /// produces no rows, because the parent select uses an inner join on the detail table.
            /// </summary>
            public List<Transaction.BonDeTravail> GetLstDetaillePourImportationParIdTransac(MySqlCommand commande, int idTransac)
            {
                // Every method here adds its parameters to a shared command and clears them at the
                // end. If a caller skips that clearing, names such as @idLiv get added twice on
                // the next call.
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;

                // Four result sets are joined with union all. Type 0 rows are parent transaction
                // lines, grouped so each parent appears once. Type 1 rows are the installation or
                // control detail lines under them. Sorting by Ligne then Type puts each parent
                // just before its children.
                commande.CommandText = "select dtl.idtransactions_detail, 0, 0, ifnull(dtl.idproduit, 0), " +
                    " ifnull(p.numero, ''), dtl.description, 0, '', 0, 0 Type, dtl.ligne Ligne from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail left join produit as p2 on p2.id = ins.idproduit left join categories as c2 on c2.idcategories = p2.categorieproduit where dtl.idtransaction = @idTransac and (c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) group by dtl.idtransactions_detail " +
                    "union all " +
                    "select dtl.idtransactions_detail, ins.idtransactions_installation_detaille, 0, ifnull(ins.idproduit, 0), " +
                    " ifnull(p2.numero, ''), ins.description, ins.quantite, ifnull(um.codefr, ''), ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_installation_detaille = ins.idtransactions_installation_detaille), 0), 1 Type, dtl.ligne Ligne from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) join transactions_installation_detaille as ins on ins.idlignetransaction = dtl.idtransactions_detail left join produit as p2 on p2.id = ins.idproduit left join categories as c2 on c2.idcategories = p2.categorieproduit left join unite_vente as um on um.id = ins.idunite_mesure where dtl.idtransaction = @idTransac and (c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) " +
                    "union all " +
                    "select dtl.idtransactions_detail, 0, 0, ifnull(dtl.idproduit, 0), " +
                    " ifnull(p.numero, ''), dtl.description, 0, '', 0, 0 Type, dtl.ligne Ligne from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) join transactions_controle_detail as ins on ins.idlignetransaction = dtl.idtransactions_detail left join produit as p2 on p2.id = ins.idproduit left join categories as c2 on c2.idcategories = p2.categorieproduit where dtl.idtransaction = @idTransac and(c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) group by dtl.idtransactions_detail " +
                    "union all " +
                    "select dtl.idtransactions_detail, 0, ins.idtransactions_controle_detail, ifnull(ins.idproduit, 0), " +
                    " ifnull(p2.numero, ''), ins.description, ins.quantite, ifnull(um.codefr, ''), ifnull((select sum(bdt.quantite) from livraisons_bon_de_travail as bdt where bdt.idtransactions_controle_detail = ins.idtransactions_controle_detail), 0), 1 Type, dtl.ligne Ligne from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) join transactions_controle_detail as ins on ins.idlignetransaction = dtl.idtransactions_detail left join produit as p2 on p2.id = ins.idproduit left join categories as c2 on c2.idcategories = p2.categorieproduit left join unite_vente as um on um.id = ins.idunite_mesure where dtl.idtransaction = @idTransac and (c2.idcategories is null or c2.aucune_incidence = 1 or c2.aucune_incidence = 3) " +
                    "order by Ligne, Type;";

                // If a transaction line has both installation and control details, two Type 0 rows
                // share its Ligne. Rows with the same Ligne and Type come back in no fixed order.
                MySqlDataReader reader = commande.ExecuteReader();

                // The list is empty when the transaction has no qualifying line.
                List<Transaction.BonDeTravail> lstDetail = new List<Transaction.BonDeTravail>();

                // Columns by position: 0 is the transaction line id. 1 is the installation detail
                // id, nonzero only on installation children. 2 is the control detail id, nonzero
                // only on control children. Then come the product id, product number, description,
                // planned quantity and unit code. Column 8 is the quantity already entered in
                // livraisons_bon_de_travail for that detail, 0 when there is none. For example,
                // bon rows of 2 and 3 give 5. Parents carry 0 or '' in all the detail columns.
                while (reader.Read())
                    lstDetail.Add(new Transaction.BonDeTravail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.GetString(4),
                        reader.GetString(5), reader.GetDecimal(6), reader.GetString(7), reader.GetDecimal(8), (Transaction.BonDeTravail.TypeLigne)reader.GetInt16(9)));

                // The reader must be closed before the command runs again, because a MySQL
                // connection allows only one open reader.
                reader.Dispose();

                commande.Parameters.Clear();

                return lstDetail;
            }

            /// <summary>
            /// Loads the information row of one livraison. If several rows matched, only the first
            /// would be used.
            /// </summary>
            public Livraisons.Information GetInformationLivraison(MySqlCommand commande, int idlivraison)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idlivraison;

                // idlivraisons is matched against the parameter, so a livraison with no row gives
                // an empty reader.
                commande.CommandText = "select * from livraisons_information where idlivraisons = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                Livraisons.Information infos = null;

                if (reader.Read())
                {
                    // This relies on the column order of select * in livraisons_information.
                    // Columns 2, 4 and 6 are nullable dates, passed as null and filled in
                    // afterwards. A schema change that moves columns shifts every index.
                    infos = new Livraisons.Information(reader.GetInt32(0), reader.GetInt32(1), null, reader.GetInt32(3), null, reader.GetInt32(5), null);

                    // The date stays null when the column is NULL, so null means "not set" for
                    // this date.
                    if (!reader.IsDBNull(2)) infos.DateExpedie = reader.GetDateTime(2);
                    if (!reader.IsDBNull(4)) infos.DateComplete = reader.GetDateTime(4);
                    if (!reader.IsDBNull(6)) infos.DatePreparation = reader.GetDateTime(6);
                }

                reader.Dispose();

                commande.Parameters.Clear();

                // Returns null when the livraison has no information row.
                return infos;
            }

            public void DetacherLivraisonDeHorairePourLivraisonAvantOccurence(MySqlCommand commande, int idLivraison, int reference, int idoccurenceIns, List<Entites.TypeEntite> lstStatuts)
            {
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;     
                // @idLiv is used only by the first statement. The other two are scoped by @occIns
                // and @ref.
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;    
                // @occIns must be the occurrence the livraison was on. The batch does not read it
                // from the livraison.
                commande.Parameters.Add("@occIns", MySqlDbType.Int32).Value = idoccurenceIns;
                // Statuses are looked up by Numero: 1 gives @att, 5 gives @ann, 6 gives @post. If
                // any Numero is missing from lstStatuts, Find returns null and reading .Id throws
                // before anything runs.
                commande.Parameters.Add("@att", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 1).Id;
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@post", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 6).Id;

                // Runs three statements in one batch. The livraison's idoccurence is cleared
                // first, so the count subqueries in the two following updates no longer see this
                // livraison and can reach zero.
                commande.CommandText = "update livraisons set idoccurence = 0 where idlivraisons = @idLiv;" +
                        "update installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 join horaire_detail_occurence as hdo on hdo.idoccurence = occ.id join horaire_detail as hd on hd.idhoraire_detail = hdo.idhoraire_detail set hd.idstatut = @att where occ.id = @occIns and occ.statut<> @ann and occ.statut<> @post " +
                        "and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;" +
                        "update installationoccurence as occ join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2 "+
                        "set occ.statut = @att where occ.id = @occIns and occ.statut<> @ann and occ.statut<> @post " +
                        "and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;";

                // The batch only updates, so the reader is opened and disposed right away just to
                // run it.
                MySqlDataReader reader = commande.ExecuteReader();

                // The updates have already run once ExecuteReader returns, and disposing the
                // reader frees the connection for the next call.
                reader.Dispose();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// The result depends only on the reference and the status list, so two calls with
            /// different idLivraison and the same reference give the same answer. It is false when
            /// the reference has no qualifying occurrence or when every one already has a
            /// livraison.
            /// </summary>
            public bool LivraisonExisteSurOccurence(MySqlCommand commande, int idLivraison, int reference, List<Entites.TypeEntite> lstStatuts)
            {
                commande.Parameters.Add("@ref", MySqlDbType.Int32).Value = reference;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;
                // @att is bound but the query text never uses it.
                commande.Parameters.Add("@att", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 1).Id;
                commande.Parameters.Add("@ann", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 5).Id;
                commande.Parameters.Add("@post", MySqlDbType.Int32).Value = lstStatuts.Find(s => s.Numero == 6).Id;

                // Unlike the detach query, this one is not limited to a single occurrence and does
                // not use @idLiv. It is true if any occurrence for the reference, other than type
                // 2 and not in status @ann or @post, has no livraison attached.
                commande.CommandText = "select occ.* from installationoccurence as occ " +
                    "join installationassignation as ins on ins.id = occ.idassignation and ins.noreference = @ref and ins.type <> 2  where occ.statut<> @ann and occ.statut<> @post " +
                    "and (select count(l.idlivraisons) from livraisons as l where l.idoccurence = occ.id or l.idoccurence_livraison = occ.id) = 0;";

                MySqlDataReader reader = commande.ExecuteReader();

                // HasRows reports whether at least one row came back without reading any of them.
                // The columns from occ.* are never used.
                bool resultat = reader.HasRows;

                reader.Dispose();

                commande.Parameters.Clear();
                return resultat;
            }

            /// <summary>
            /// Adds up the actually delivered quantity of one transaction line over all its
            /// livraison_traite rows, whatever livraison they belong to.
            /// </summary>
            public decimal GetTotalExpedieParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;

                // sum() returns a single NULL row when nothing matches, so the IsDBNull check
                // keeps the result at 0 in that case.
                commande.CommandText = "select sum(qte_reelle_livre) from livraison_traite where idlignetransaction = @idLigneTransac;";

                MySqlDataReader reader = commande.ExecuteReader();

                decimal total = 0;

                // For example, rows of 2.5 and 1.5 give 4. No row at all, or only NULL quantities,
                // gives 0.
                if (reader.Read() && !reader.IsDBNull(0)) total = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return total;
            }

            /// <summary>
            /// Returns the stored base30 column of the livraison's signature as it is, without
            /// converting it. If several rows exist, only the first read is used.
            /// </summary>
            public string GetSignaturePourLiv(MySqlCommand commande, int idLiv)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;

                commande.CommandText = "select base30 from signature_livraison where idlivraison = @idLiv;";

                MySqlDataReader reader = commande.ExecuteReader();
                // Empty string means no signature is stored for the livraison.
                string resultat = string.Empty;
                if (reader.Read()) resultat = reader.GetString(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return resultat;
            }

            public List<frmRechercheLivraisonBP.VMLivraison> GetLstBonPreparationPourRecherche(MySqlCommand commande, int idtransaction, int idtransactiondetail = 0)
            {
                // The same value is also handed to each view model, instead of being read from a
                // column.
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                // The localisation join can return several rows per livraison. The group by
                // collapses them so each livraison appears once.
                commande.Parameters.Add("@idtransactiondetail", MySqlDbType.Int32).Value = idtransactiondetail;

                // Because of the IFNULL, columns 7 to 9 come back as '' and never as NULL, so the
                // IsDBNull checks below always pass and the properties get ''.
                commande.CommandText = "SELECT l.idlivraisons Id, l.numero, IFNULL(fs.nom_affichage, ''), l.date Date, l.statut, l.commentaire, l.type, IFNULL(l.nbre_unites, ''), " +
                                       "IFNULL(l.etages, ''), IFNULL(l.heures_reserve_ascenseur, '') " +
                                       "FROM livraisons AS l LEFT JOIN fournisseur_s AS fs ON fs.idfournisseur = l.idfourn_service " +
                                       "LEFT JOIN livraisons_localisation AS ll ON ll.idlivraison = l.idlivraisons AND ll.iddetail_transac = @idtransactiondetail  " +
                                       "WHERE l.idtransaction = @idtransaction  " +
                                       "AND (@idtransactiondetail = 0 OR ll.idlivraison IS NOT NULL) " +
                                       "GROUP BY l.idlivraisons  " +
                                       "ORDER BY l.idlivraisons DESC;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<frmRechercheLivraisonBP.VMLivraison> lstLivraisons = new List<frmRechercheLivraisonBP.VMLivraison>();

                while (reader.Read())
                {
                    // Column 2 is '' when the livraison has no service supplier, because of the
                    // left join and IFNULL. The type column is cast straight to TypeLivraison.
                    frmRechercheLivraisonBP.VMLivraison livraison = new frmRechercheLivraisonBP.VMLivraison(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDateTime(3), idtransaction, reader.GetInt32(4), reader.GetString(5), (Livraisons.TypeLivraison)reader.GetInt32(6));

                    if (!reader.IsDBNull(7)) livraison.NumeroUnites = reader.GetString(7);
                    if (!reader.IsDBNull(8)) livraison.Etages = reader.GetString(8);
                    if (!reader.IsDBNull(9)) livraison.TempsReserve = reader.GetString(9);

                    // The list is empty when nothing matches.
                    lstLivraisons.Add(livraison);
                }

                reader.Dispose();

                commande.Parameters.Clear();

                return lstLivraisons;
            }

            /// <summary>
            /// Removes the supplier links of a livraison from livraisons_fournisseur. The supplier
            /// records themselves are not touched.
            /// </summary>
            public void DeleteFournisseurServiceParLivraison(MySqlCommand commande, int idLivraison, Livraisons.FournisseurService.Type? type = null)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;

                // When type is null, every service supplier row of the livraison is deleted,
                // whatever its type.
                if (type != null)
                {
                    // The enum is stored as its integer value, so it must match the type column's
                    // stored number.
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;
                    commande.CommandText = "delete from livraisons_fournisseur where idlivraison = @idLiv and type = @type;";
                }
                else commande.CommandText = "delete from livraisons_fournisseur where idlivraison = @idLiv;";

                // Deleting zero rows is not an error, so calling this on a livraison with no links
                // does nothing.
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns the full supplier record of every link of the given type on the livraison.
            /// There is one entry per link row, so a supplier linked twice with the same type
            /// appears twice.
            /// </summary>
            public List<RENSATIX.Comptabilite.Fournisseur> GetLstFournisseursParLivraison(MySqlCommand commande, int idLiv, Livraisons.FournisseurService.Type type)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLiv;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)type;

                // Columns are read by position from f.*. The indexes below follow the column order
                // of fournisseur_s, so adding or moving a column there breaks this mapping.
                commande.CommandText = "select f.* from livraisons_fournisseur as liv join fournisseur_s as f on f.idfournisseur = liv.idfournisseur where liv.idlivraison = @idLiv and liv.type = @type;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Comptabilite.Fournisseur> lstFournisseurs = new List<RENSATIX.Comptabilite.Fournisseur>();
                while (reader.Read())
                {
                    // Columns 0 and 1 go to the constructor. Columns 2 to 7 are read without a
                    // NULL check, so they must hold values.
                    RENSATIX.Comptabilite.Fournisseur fourn = new RENSATIX.Comptabilite.Fournisseur(reader.GetInt32(0), reader.GetString(1));
                    fourn.Nom = reader.GetString(2);
                    fourn.Adresse = reader.GetString(3);
                    fourn.Ville = reader.GetString(4);
                    fourn.IdPays = reader.GetInt32(5);
                    fourn.IdProvince = reader.GetInt32(6);
                    fourn.CodePostal = reader.GetString(7);

                    if (!reader.IsDBNull(8)) fourn.CleTri = reader.GetString(8);
                    if (!reader.IsDBNull(9)) fourn.Courriel = reader.GetString(9);
                    if (!reader.IsDBNull(10)) fourn.SiteWeb = reader.GetString(10);

                    fourn.TypeFournisseur = (RENSATIX.Comptabilite.Fournisseur.Type)reader.GetInt16(11);
                    fourn.Langue = (Parametre.Langue)reader.GetInt16(12);
                    // Flag columns are stored as small integers. Any value other than zero becomes
                    // true.
                    fourn.Actif = System.Convert.ToBoolean(reader.GetInt16(13));

                    if (!reader.IsDBNull(14)) fourn.IdTaxeGroupe = reader.GetInt32(14);
                    if (!reader.IsDBNull(15)) fourn.IdTermePaiement = reader.GetInt32(15);

                    fourn.IdPayable = reader.GetInt16(16);

                    if (!reader.IsDBNull(17)) fourn.IdModePaiement = reader.GetInt32(17);
                    if (!reader.IsDBNull(18)) fourn.IdCompteAchat = reader.GetInt32(18);
                    if (!reader.IsDBNull(19)) fourn.IdPayeA = reader.GetInt32(19);
                    if (!reader.IsDBNull(20)) fourn.NumeroTPS = reader.GetString(20);
                    if (!reader.IsDBNull(21)) fourn.NumeroTVQ = reader.GetString(21);
                    if (!reader.IsDBNull(22)) fourn.LimiteAchat = reader.GetDecimal(22);

                    // This flag is converted the same way as Actif.
                    fourn.DesactiverCourrielAutomatique = Convert.ToBoolean(reader.GetInt16(23));

                    if (!reader.IsDBNull(24)) fourn.IdTypeFournisseurService = reader.GetInt32(24);
                    if (!reader.IsDBNull(25)) fourn.IdModeLivraison = reader.GetInt32(25);
                    if (!reader.IsDBNull(26)) fourn.IdVehicule = reader.GetInt32(26);
                    if (!reader.IsDBNull(27)) fourn.TypeIdentificationFournisseur = (RENSATIX.Comptabilite.Fournisseur.TypeIdentification)reader.GetInt16(27);

                    if (!reader.IsDBNull(28)) fourn.NumeroIdentification = reader.GetString(28);

                    if (!reader.IsDBNull(29)) fourn.NumeroRBQ = reader.GetString(29);
                    if (!reader.IsDBNull(30)) fourn.NumeroCCQ = reader.GetString(30);
                    if (!reader.IsDBNull(31)) fourn.NumeroNEQ = reader.GetString(31);
                    if (!reader.IsDBNull(32)) fourn.Escompte = reader.GetDecimal(32);
                    if (!reader.IsDBNull(33)) fourn.InstitutionDD = reader.GetString(33);
                    if (!reader.IsDBNull(34)) fourn.SuccursaleDD = reader.GetString(34);
                    if (!reader.IsDBNull(35)) fourn.CompteDD = reader.GetString(35);
                    if (!reader.IsDBNull(36)) fourn.EscompteCoutImport = reader.GetDecimal(36);
                    if (!reader.IsDBNull(37)) fourn.MargePrixImport = reader.GetDecimal(37);
                    if (!reader.IsDBNull(38)) fourn.NomAffichage = reader.GetString(38);
                    if (!reader.IsDBNull(39)) fourn.Commentaire = reader.GetString(39);
                    // Column 40 is the last one mapped. Any later columns of fournisseur_s are
                    // ignored.
                    fourn.TypeHoraire = (InstallationAssignation.Type)reader.GetInt16(40);

                    lstFournisseurs.Add(fourn);
                }

                reader.Dispose();

                commande.Parameters.Clear();

                return lstFournisseurs;
            }

            /// <summary>
            /// Gathers, for printing, the quantity, weight and packing data of each stock location
            /// a livraison takes goods from. A transaction line that is served from several
            /// locations gives several items with the same IdLigneTransaction.
            /// </summary>
            public List<Livraisons.Impression> GetInformationPourImpression(MySqlCommand commande, int idLivraison)
            {
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = idLivraison;

                // Returns one row per localisation line of the livraison. Missing weight and boxes
                // per pallet come back as 0. contenant_total is not wrapped in ifnull, so a NULL
                // there makes GetDecimal throw.
                commande.CommandText = "select ll.iddetail_transac, ls.idstock, ll.qte_livree, ifnull(p.poid,0), ifnull(p.um_poid,0), stck.contenant_total, ifnull(stck.boite_par_palette,0) " +
                    "from livraisons_localisation as ll " +
                    "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                    "join stock as stck on stck.id = ls.idstock join produit as p on p.id = stck.idproduit where ll.idlivraison = @idLiv;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Livraisons.Impression> impression = new List<Livraisons.Impression>();
                while (reader.Read())
                {
                    Livraisons.Impression item = new Livraisons.Impression();

                    item.IdLigneTransaction = reader.GetInt32(0);
                    item.IdStock = reader.GetInt32(1);
                    item.QteLivre = reader.GetDecimal(2);
                    item.Poid = reader.GetDecimal(3);
                    // A product with no weight unit gets 0 from the ifnull, so it maps to the
                    // MesurePoid member whose value is 0.
                    item.MesurePoid = (Entites.Produit.MesurePoid)reader.GetInt16(4);
                    item.ContenantTotal = reader.GetDecimal(5);
                    item.BoiteParPalette = reader.GetDecimal(6);

                    // The list is empty when the livraison has no localisation row.
                    impression.Add(item);
                }

                reader.Dispose();

                commande.Parameters.Clear();

                return impression;
            }

            /// <summary>
            /// Loads the EasyPost shipping record of a livraison.
            /// </summary>
            public Livraisons.EasyPost GetLivraisonEasypost(MySqlCommand commande, int idlivraison)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idlivraison;

                commande.CommandText = "select * from livraisons_easypost where idlivraisons = @id;";

                MySqlDataReader reader = commande.ExecuteReader();

                Livraisons.EasyPost easy = null;

                if (reader.Read())
                {
                    // This depends on the column order of livraisons_easypost. Columns 4 to 6 are
                    // read as non-null. The nullable string and cost columns are passed as null
                    // and set afterwards.
                    easy = new Livraisons.EasyPost(reader.GetInt32(0), null, null, null, reader.GetBoolean(4), reader.GetBoolean(5), reader.GetInt32(6), null, null, null, null, null);

                    if (!reader.IsDBNull(1)) easy.Shipment_ID = reader.GetString(1);
                    if (!reader.IsDBNull(2)) easy.Order_ID = reader.GetString(2);
                    if (!reader.IsDBNull(3)) easy.Batch_ID = reader.GetString(3);
                    if (!reader.IsDBNull(7)) easy.Carrier = reader.GetString(7);
                    // Cout is read as a decimal. A NULL cost or currency leaves the property as
                    // the constructor set it, with null passed in.
                    if (!reader.IsDBNull(8)) easy.Cout = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9)) easy.Devise = reader.GetString(9);
                    if (!reader.IsDBNull(10)) easy.StatutEasyPost = reader.GetString(10);
                    if (!reader.IsDBNull(11)) easy.ScanForm_ID = reader.GetString(11);
                }

                reader.Dispose();

                commande.Parameters.Clear();

                // Returns null when no shipping record exists for the livraison.
                return easy;
            }
        }

        public partial class Horaire
        {
            /// <summary>
            /// Empty parameterless constructor that sets no state.
            /// </summary>
            public Horaire() { }
        }
    }
}
