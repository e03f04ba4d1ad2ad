// Membres de GetDatabase.Commande et GetDatabase.Crm appelés par frmProduitACommander, frmRechercheCommande2 et frmScriptCloud.
using System;
using System.Collections.Generic;
using System.Linq;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Commande
        {
            // Commandes fournisseur en cours (au moins une ligne ouverte, non finale), une ligne d'entête par commande.
            public List<CommandeFournisseur> GetLstCommandesEnCours(string fourn, string noCommande, string refFourn, bool exclureConfirme, bool seulementSynchronise,
                CommandeFournisseur.StatutCommande? statut, DateTime? dateLivraisonDebut, DateTime? dateLivraisonFin, bool isAnglais)
            {
                // Builds one header row per supplier order that still has an open line. The status
                // and delivery-date filters are applied in C# afterwards, because the status is
                // only known once SetStatut has run on each row. The returned list can therefore
                // be shorter than the rows read.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // The inner join on detail_commande keeps only lines with quantity still to
                    // receive and no final reception, so an order whose lines are all received or
                    // closed drops out, and group by c.id folds the remaining lines into one row.
                    // Column 3 is the earliest expected delivery date over all of the order's
                    // lines, open or not, skipping 0001-01-01, and is 0001-01-01 when no line has
                    // one. Columns 11 to 13 use max over a comparison, so each is 1 when at least
                    // one open line has that est_backorder value and 0 otherwise.
                    cmd.CommandText = "select c.id, c.nocommande, c.date, coalesce((select d.datelivraisonprevue from detail_commande as d where d.datelivraisonprevue <> '0001-01-01' and d.idcommande = c.id order by d.datelivraisonprevue limit 1), cast('0001-01-01' as datetime)), " +
                        "f.nom, ifnull(c.commentaire, ''), ifnull(c.referencefournisseur, ''), c.confirme, c.envoyer_par, f.idfournisseur, cd.id, " +
                        "max(dtl.est_backorder = 1), max(dtl.est_backorder = 2), max(dtl.est_backorder = 3), ifnull(group_concat(dcdm.statut), '') " +
                        "from commande as c join detail_commande as dtl on dtl.idcommande = c.id and dtl.qtecommande - dtl.qterecu > 0 and ifnull(dtl.receptionfinale, 0) = 0 " +
                        "join fournisseur_s as f on f.numero = c.fournisseur left join commande_distributeur as cd on cd.idcommande = c.id " +
                        "left join detail_commande_demande_modification as dcdm on dcdm.idlignecommande = dtl.idlignecommande where 1 = 1 ";
                    // The supplier is matched exactly after trimming. The order number and
                    // supplier reference below are wrapped in % and match anywhere, so noCommande
                    // "123" finds "A1234".
                    if (!string.IsNullOrWhiteSpace(fourn))
                    {
                        cmd.Parameters.Add("@fourn", MySqlDbType.String).Value = fourn.Trim();
                        cmd.CommandText += "and c.fournisseur = @fourn ";
                    }
                    if (!string.IsNullOrWhiteSpace(noCommande))
                    {
                        cmd.Parameters.Add("@no", MySqlDbType.String).Value = "%" + noCommande + "%";
                        cmd.CommandText += "and c.nocommande like @no ";
                    }
                    if (!string.IsNullOrWhiteSpace(refFourn))
                    {
                        cmd.Parameters.Add("@ref", MySqlDbType.String).Value = "%" + refFourn + "%";
                        cmd.CommandText += "and c.referencefournisseur like @ref ";
                    }
                    // Both flags add conditions without parameters. seulementSynchronise turns the
                    // left join on commande_distributeur into a filter, keeping only orders that
                    // have a row there.
                    if (exclureConfirme) cmd.CommandText += "and c.confirme = 0 ";
                    if (seulementSynchronise) cmd.CommandText += "and cd.id is not null ";
                    // This is appended last because every where condition must come before group
                    // by. Sorting by date and then id keeps orders with the same date in a fixed
                    // order.
                    cmd.CommandText += "group by c.id order by c.date, c.id;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    List<CommandeFournisseur> lst = new List<CommandeFournisseur>();
                    while (rd.Read())
                    {
                        // Reads go by the select's column positions, so any change to the column
                        // list must shift these indexes too. The constructor gets columns 0 to 5,
                        // with two nulls between the supplier name and the comment.
                        CommandeFournisseur comm = new CommandeFournisseur(rd.GetInt32(0), rd.GetString(1), rd.GetDateTime(2), rd.GetDateTime(3), rd.GetString(4), null, null, rd.GetString(5));
                        comm.ReferenceFournisseur = rd.GetString(6);
                        comm.Confirme = Convert.ToBoolean(rd.GetInt16(7));
                        comm.CommandeEnvoyerPar = (CommandeFournisseur.EnvoyerPar)rd.GetInt16(8);
                        comm.IdFournisseur = rd.GetInt32(9);
                        // Column 10 is null when the order has no commande_distributeur row, and
                        // OrderId_Distributeur then keeps its default.
                        if (!rd.IsDBNull(10)) comm.OrderId_Distributeur = rd.GetString(10);
                        // The max(...) columns arrive as integers 0 or 1, hence GetInt32 before
                        // the boolean conversion.
                        comm.Backorder = Convert.ToBoolean(rd.GetInt32(11));
                        comm.Avisera = Convert.ToBoolean(rd.GetInt32(12));
                        comm.ReserveFournisseur = Convert.ToBoolean(rd.GetInt32(13));
                        // This is '' when no open line has a modification request, otherwise a
                        // comma-separated list of statuses with one entry per joined request row.
                        comm.DemandeModificationString = rd.GetString(14);
                        comm.TypeDeLigne = CommandeFournisseur.TypeLigne.entete;
                        // SetStatut is called after every field above is set and before the statut
                        // filter, which reads StatutDeLaCommande right after.
                        comm.SetStatut(isAnglais);
                        if (statut.HasValue && comm.StatutDeLaCommande != statut.Value) continue;
                        // Comparisons use .Date, so the time of day is ignored and both bounds are
                        // inclusive. A DateReceptionPrevue of 0001-01-01 fails any start bound and
                        // passes any end bound.
                        if (dateLivraisonDebut.HasValue && comm.DateReceptionPrevue.Date < dateLivraisonDebut.Value.Date) continue;
                        if (dateLivraisonFin.HasValue && comm.DateReceptionPrevue.Date > dateLivraisonFin.Value.Date) continue;
                        lst.Add(comm);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            // Lignes d'une commande fournisseur affichées sous son entête (Id et IdLigneCommande : la ligne de commande).
            public List<CommandeFournisseur> GetLstDetailPourCatalogueFournisseur(int idCommande, bool isAnglais)
            {
                // Returns every line of one order, received or not, with one row per line. Unlike
                // GetLstCommandesEnCours, there is no open-line filter.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                    // The description falls back from the line's own text to the product
                    // description in the requested language, then to ''. Only a column name is
                    // concatenated into the SQL, and it is one of two fixed names. The left join
                    // on modification requests can give several rows per line; group by with
                    // max(dcdm.statut) keeps one row and reports the highest request status, or 0
                    // when there is none.
                    cmd.CommandText = "select dtl.idlignecommande, ifnull(dtl.description, ifnull(" + (isAnglais ? "p.descriptionan" : "p.descriptionfr") + ", '')), ifnull(p.numero, ''), dtl.qtecommande, " +
                        "ifnull(dtl.idumesure, 0), ifnull(dtl.mode_livraison, 0), ifnull(dtl.datelivraisonprevue, cast('0001-01-01' as datetime)), ifnull(dtl.est_backorder, 0), ifnull(max(dcdm.statut), 0), c.nocommande, c.date, c.idsuccursale " +
                        "from detail_commande as dtl join commande as c on c.id = dtl.idcommande left join produit as p on p.id = dtl.idproduit " +
                        "left join detail_commande_demande_modification as dcdm on dcdm.idlignecommande = dtl.idlignecommande where dtl.idcommande = @idComm group by dtl.idlignecommande order by dtl.idlignecommande;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    List<CommandeFournisseur> lst = new List<CommandeFournisseur>();
                    while (rd.Read())
                    {
                        CommandeFournisseur dtl = new CommandeFournisseur();
                        dtl.Id = rd.GetInt32(0);
                        dtl.IdLigneCommande = dtl.Id;
                        dtl.Details = rd.GetString(1);
                        dtl.CodeProduit = rd.GetString(2);
                        dtl.QteCommande = rd.GetDecimal(3);
                        dtl.IdUniteMesure = rd.GetInt32(4);
                        dtl.IdModeLivraison = rd.GetInt32(5);
                        dtl.DateReceptionPrevue = rd.GetDateTime(6);
                        // ifnull turns a null est_backorder or a missing request into 0, so both
                        // enum casts always receive a number.
                        dtl.TypeCommande = (DetailCommande.Type)rd.GetInt16(7);
                        dtl.StatutDeLaDemande = (DetailCommande.DemandeModification.StatutDemande)rd.GetInt16(8);
                        dtl.NoCommande = rd.GetString(9);
                        dtl.Date = rd.GetDateTime(10);
                        dtl.IdSuccursale = rd.GetInt32(11);
                        // Marks these rows as details, as opposed to the entete rows built by
                        // GetLstCommandesEnCours.
                        dtl.TypeDeLigne = CommandeFournisseur.TypeLigne.detail;
                        dtl.SetStatut(isAnglais);
                        lst.Add(dtl);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            // Recherche des lignes de commande fournisseur (frmRechercheCommande2). Les dates se tapent en chiffres (aaaa, aaaamm, aaaammjj) ;
            // une quantité à 0 ou un texte vide ne filtre pas.
            public List<BO.RechercheCommande> GetLstCommandesPourRecherche(string noCommande, string date, string fourn, string refFourn, string produit, string description,
                double qteComm, double qteRecu, string datePrevue, string usager, int idSucc, bool affCommNonFinale)
            {
                // Returns one row per order line matching the typed criteria, newest orders first,
                // capped at 2000 rows. With affCommNonFinale off, an order without lines still
                // appears once with an empty product, zero quantities and line id 0, unless a
                // filter on line columns removes it.
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // Columns 5 and 6 both prefer the line's own description, so they differ only
                    // when that description is null. The expected date falls back to the order
                    // date.
                    cmd.CommandText = "select c.nocommande, c.date, f.nom, ifnull(c.referencefournisseur, ''), ifnull(p.numero, ''), ifnull(dtl.description, ifnull(p.descriptionfr, '')), ifnull(dtl.description, ifnull(p.descriptionan, '')), " +
                        "ifnull(dtl.qtecommande, 0), ifnull(dtl.qterecu, 0), ifnull(dtl.datelivraisonprevue, c.date), concat(u.prenom, ' ', u.nom), ifnull(dtl.receptionfinale, 0), c.idsuccursale, c.id, ifnull(dtl.idlignecommande, 0), ifnull(dtl.idstock, 0) " +
                        "from commande as c join fournisseur_s as f on f.numero = c.fournisseur join usager as u on u.id = c.usager ";
                    // This inner join keeps lines not finally received whose ordered quantity is 0
                    // or not yet fully received. An order line with 5 ordered and 5 received drops
                    // out; one with 0 ordered stays.
                    if (affCommNonFinale)
                        cmd.CommandText += "join detail_commande as dtl on dtl.idcommande = c.id and ifnull(dtl.receptionfinale, 0) = 0 and (ifnull(dtl.qtecommande, 0) = 0 or ifnull(dtl.qterecu, 0) < dtl.qtecommande) ";
                    else
                        cmd.CommandText += "left join detail_commande as dtl on dtl.idcommande = c.id ";
                    cmd.CommandText += "left join produit as p on p.id = dtl.idproduit where 1 = 1 ";
                    // Each call appends one and-condition and adds its parameter to the same
                    // command, so every condition added this way carries its value.
                    Action<string, string, object> filtre = (condition, nom, valeur) => { cmd.CommandText += "and " + condition + " "; cmd.Parameters.AddWithValue(nom, valeur); };
                    // Keeps only the digits and adds %, so "aaaa-mm" becomes "aaaamm%" and matches
                    // every day of that month against date_format(..., '%Y%m%d').
                    Func<string, string> chiffres = s => new string(s.Where(char.IsDigit).ToArray()) + "%";
                    if (!string.IsNullOrWhiteSpace(noCommande)) filtre("c.nocommande like @no", "@no", noCommande + "%");
                    if (!string.IsNullOrWhiteSpace(date)) filtre("date_format(c.date, '%Y%m%d') like @date", "@date", chiffres(date));
                    // The supplier number is matched by prefix and the name anywhere in it. The
                    // second parameter is added on the next line because filtre adds only one.
                    if (!string.IsNullOrWhiteSpace(fourn)) filtre("(f.numero like @fourn or f.nom like @fournNom)", "@fourn", fourn + "%");
                    if (!string.IsNullOrWhiteSpace(fourn)) cmd.Parameters.AddWithValue("@fournNom", "%" + fourn + "%");
                    if (!string.IsNullOrWhiteSpace(refFourn)) filtre("c.referencefournisseur like @ref", "@ref", "%" + refFourn + "%");
                    if (!string.IsNullOrWhiteSpace(produit)) filtre("p.numero like @prod", "@prod", produit + "%");
                    if (!string.IsNullOrWhiteSpace(description)) filtre("(dtl.description like @desc or p.descriptionfr like @desc or p.descriptionan like @desc)", "@desc", "%" + description + "%");
                    // Quantities are compared for exact equality with the double passed in, so 2
                    // does not match a line of 2.5.
                    if (qteComm != 0) filtre("dtl.qtecommande = @qteComm", "@qteComm", qteComm);
                    if (qteRecu != 0) filtre("dtl.qterecu = @qteRecu", "@qteRecu", qteRecu);
                    if (!string.IsNullOrWhiteSpace(datePrevue)) filtre("date_format(dtl.datelivraisonprevue, '%Y%m%d') like @datePrevue", "@datePrevue", chiffres(datePrevue));
                    if (!string.IsNullOrWhiteSpace(usager)) filtre("concat(u.prenom, ' ', u.nom) like @usager", "@usager", "%" + usager + "%");
                    // A branch id of zero or less means all branches.
                    if (idSucc > 0) filtre("c.idsuccursale = @idSucc", "@idSucc", idSucc);
                    // Within an order, lines come in idlignecommande order. The limit applies
                    // after sorting, so the 2000 newest rows are kept.
                    cmd.CommandText += "order by c.date desc, c.id desc, dtl.idlignecommande limit 2000;";
                    cmd.Connection.Open();
                    MySqlDataReader rd = cmd.ExecuteReader();
                    List<BO.RechercheCommande> lst = new List<BO.RechercheCommande>();
                    while (rd.Read())
                    {
                        // Column 13 is the order id and column 14 the line id, which is 0 for an
                        // order without lines in the left-join case. ReceptionFinale comes from an
                        // Int16 read of a value forced to 0 when null.
                        lst.Add(new BO.RechercheCommande
                        {
                            NoCommande = rd.GetString(0), Date = rd.GetDateTime(1), Fournisseur = rd.GetString(2), RefFourn = rd.GetString(3), Produit = rd.GetString(4),
                            DescriptionProduitFr = rd.GetString(5), DescriptionProduitAn = rd.GetString(6), QteComm = rd.GetDecimal(7), QteRecu = rd.GetDecimal(8),
                            DatePrevue = rd.GetDateTime(9), Usager = rd.GetString(10), ReceptionFinale = Convert.ToBoolean(rd.GetInt16(11)), Succ = rd.GetInt32(12),
                            IdCommande = rd.GetInt32(13), Ligne = rd.GetInt32(14), Stock = rd.GetInt32(15)
                        });
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }

        public partial class Crm
        {
            // Notes client de type pièce jointe dont le fichier est encore sur disque (corps : dossier, titre : nom du fichier), à migrer dans client_s_note_pj.
            public List<RENSATIX.Comptabilite.Client.Note> GetLstNoteClientPourMigrationCloud()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = (short)RENSATIX.Comptabilite.Client.Note.Type.pieceJointe;
                    // select * ties the reads below to the table's column order. Positions 0 to 10
                    // and 13 are read by index, so adding or reordering columns in client_s_note
                    // shifts them.
                    cmd.CommandText = "select * from client_s_note where type = @type order by idclient_note;";
                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<RENSATIX.Comptabilite.Client.Note> lst = new List<RENSATIX.Comptabilite.Client.Note>();
                    while (rdr.Read())
                    {
                        var note = new RENSATIX.Comptabilite.Client.Note(rdr.GetInt32(0), rdr.GetInt32(1), rdr.GetString(2), rdr.GetString(3), rdr.GetDateTime(4),
                            (RENSATIX.Comptabilite.Client.Note.Type)rdr.GetInt16(5), Convert.ToBoolean(rdr.GetInt16(6)), rdr.GetInt32(7), null,
                            (RENSATIX.Comptabilite.Client.Activite.Status)rdr.GetInt16(10), (RENSATIX.Comptabilite.Client.Activite.Category)rdr.GetInt16(13));
                        // DateNote is only assigned when column 9 is not null and otherwise keeps
                        // what the constructor gave it. Statut is then set from column 8.
                        if (!rdr.IsDBNull(9)) note.DateNote = rdr.GetDateTime(9);
                        note.Statut = Convert.ToBoolean(rdr.GetInt16(8));
                        lst.Add(note);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }
        }
    }
}
