/*
 * Reads client price agreements, transaction notes and signatures, transport details, preparation
 * slips, project lines and order quantities from MySQL, and deletes project lines. Each method
 * takes a MySqlCommand owned by the caller, adds its own named parameters and replaces
 * CommandText. It then runs a reader and maps columns by ordinal into entity objects. Last, it
 * disposes the reader and clears the parameters so the same command can serve the next call. The
 * methods share no state other than that command, so the connection and any transaction are
 * whatever the caller attached to it. Where a query selects alias.*, the ordinals depend on the
 * table's column order, so a schema change means rechecking every index read.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using MySqlConnector;
using System.Windows.Forms;
using Google.Apis.Storage.v1;
using Google.Cloud.Storage;
using Google.Apis.Storage.v1.Data;
using DevExpress.XtraReports.UI;
using RENSATIX.Entites;
using System.Security.Policy;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX.Entites
{
   public partial class GetDatabase2
    {
        public partial class Facturation
        {
            /// <summary>
            /// Returns one entry per agreement-product pair for the client, so a client in an
            /// agreement covering three products gets three entries, each carrying that agreement's
            /// discounts, type and expiry. An empty list means the client is in no agreement with
            /// products.
            /// </summary>
            public List<RENSATIX.Entites.EntentePrixClient.Client> GetEntenteProduitParClient(MySqlCommand commande,
                int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                // The reads below assume ec.* yields exactly six columns, ordinals 0 to 5, because
                // prix_special is read at ordinal 6 and idproduit at 9; a column added to
                // entente_prix_client_client shifts every later ordinal.
                commande.CommandText = "select ec.*, ep.prix_special, ent.valide_jusquau, ent.prend_fin_apres_valide_jusquau, ep.idproduit from entente_prix_client_client as ec join entente_prix_client_produit as ep on ep.identente = ec.identente join entente_prix_client as ent on ent.identente_prix_client = ec.identente where ec.idclient = @idClient;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Entites.EntentePrixClient.Client> lstEntente = new List<RENSATIX.Entites.EntentePrixClient.Client>();

                while (reader.Read())
                {
                    // The first two columns of entente_prix_client_client feed the constructor;
                    // the three discounts and the price type come next in the same table.
                    RENSATIX.Entites.EntentePrixClient.Client entente = new RENSATIX.Entites.EntentePrixClient.Client(reader.GetInt32(0),
                        reader.GetInt32(1));

                    if (!reader.IsDBNull(2)) entente.Escompte = reader.GetDecimal(2);
                    if (!reader.IsDBNull(3)) entente.Escompte02 = reader.GetDecimal(3);
                    if (!reader.IsDBNull(4)) entente.Escompte03 = reader.GetDecimal(4);
                    // The price type is not null-checked, so the column must hold a value that
                    // fits an Int16 for every row.
                    entente.TypePrix = (RENSATIX.Entites.EntentePrixClient.TypeDePrix)reader.GetInt16(5);
                    if (!reader.IsDBNull(6)) entente.PrixSpecial = reader.GetDecimal(6);
                    if (!reader.IsDBNull(7)) entente.ValideJusquau = reader.GetDateTime(7);
                    // Any nonzero value in prend_fin_apres_valide_jusquau becomes true, so 1 or 2
                    // both mark the agreement as ending after its validity date.
                    entente.EntenteExpire = System.Convert.ToBoolean(reader.GetInt16(8));
                    entente.IdProduit = reader.GetInt32(9);
                    lstEntente.Add(entente);
                }
                reader.Dispose();
                // Clearing the parameters lets the caller reuse the command; otherwise the next
                // method's Add of @idClient would sit beside this one.
                commande.Parameters.Clear();
                return lstEntente;
            }

            /// <summary>
            /// Same join as the product version but against the category table; a client gets one
            /// entry per agreement-category pair.
            /// </summary>
            public List<RENSATIX.Entites.EntentePrixClient.Categorie> GetEntenteCategorieParClient(MySqlCommand commande,
                int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                // The reads assume ecat.* yields seven columns, ordinals 0 to 6, with the two
                // agreement columns following at 7 and 8.
                commande.CommandText =
                    "select ecat.*, ent.valide_jusquau, ent.prend_fin_apres_valide_jusquau from entente_prix_client_client as ec join entente_prix_client_categorie as ecat on ecat.identente = ec.identente join entente_prix_client as ent on ent.identente_prix_client = ec.identente where ec.idclient = @idClient;";

                MySqlDataReader reader = commande.ExecuteReader();

                List<RENSATIX.Entites.EntentePrixClient.Categorie> lstEntente = new List<RENSATIX.Entites.EntentePrixClient.Categorie>();

                while (reader.Read())
                {
                    // Ordinal 2 is read as a string without a null check, so that category column
                    // must be non-null in every row.
                    RENSATIX.Entites.EntentePrixClient.Categorie entente = new RENSATIX.Entites.EntentePrixClient.Categorie(reader.GetInt32(0),
                        reader.GetInt32(1), reader.GetString(2));

                    if (!reader.IsDBNull(3)) entente.Escompte = reader.GetDecimal(3);
                    if (!reader.IsDBNull(4)) entente.Escompte2 = reader.GetDecimal(4);
                    if (!reader.IsDBNull(5)) entente.Escompte3 = reader.GetDecimal(5);
                    entente.TypePrix = (RENSATIX.Entites.EntentePrixClient.TypeDePrix)reader.GetInt16(6);
                    if (!reader.IsDBNull(7)) entente.ValideJusquau = reader.GetDateTime(7);
                    entente.EntenteExpire = System.Convert.ToBoolean(reader.GetInt16(8));
                    lstEntente.Add(entente);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstEntente;
            }

            /// <summary>
            /// Gathers everything attached to a transaction into one list of Note_PJ: its own
            /// notes, delivery, pickup and transaction signatures, and client activity notes tied
            /// to it.
            /// </summary>
            public List<Note_PJ> GetNotesPJPourTransaction(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.Parameters.Add("@typeActivite", MySqlDbType.Int16).Value = (int)RENSATIX.Comptabilite.Client.Activite.TypeActivite.transaction;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Note_PJ.TypeNote.Transaction;
                // Every branch of the UNION ALL must return twelve columns in the same order.
                // Column 6 holds the kind code, fixed at 8, 9 and 10 for the three signature
                // sources and 3 for client notes. Column 9 is null for rows without an attachment,
                // column 10 is the user's display name or an empty string, and column 11 is 0
                // except for client activity notes, which carry 1. The first branch relies on n.*
                // supplying exactly ten columns.
                commande.CommandText =
                    "select n.*, ifnull(concat(u.prenom, ' ', u.nom), ''),0 Type from note_pj as n left join usager as u on u.id = n.idusager where n.idnotepj = @idTransac and n.typenote = @type" +
                    " union all " +
                    "select s.idlivraison, 0, 'Signature', '', l.numero, ifnull(s.date,'0001-01-01'), 8, 0, 0, null,'',0 Type from livraisons as l join signature_livraison as s on s.idlivraison = l.idlivraisons where l.idtransaction = @idTransac" +
                    " union all " +
                    "select t.idtransactions, 0, 'Signature', '', t.reference, '0001-01-01', 9, 0, 0, null,'',0 Type from transactions as t join signature_cueillette as s on s.idtransaction = t.idtransactions where t.idtransactions = @idTransac" +
                    " union all " +
                    "select t.idtransactions, 0, 'Signature', '', t.reference, '0001-01-01', 10, 0, 0, null,'',0 Type from transactions as t join signature_transaction as s on s.idtransaction = t.idtransactions where t.idtransactions = @idTransac" +
                    " union all " +
                    "select n.idclient_note,0,n.titre,n.note,'',n.date,3,0,n.idusager,null,ifnull(concat(u.prenom, ' ', u.nom), ''),1 Type from client_s_note as n left join usager as u on u.id = n.idusager join client_s_activite as a on a.idactivite = n.idactivite and a.type_activite = @typeActivite and a.idtransaction = @idTransac; "
                ;

                MySqlDataReader reader = commande.ExecuteReader();

                List<Note_PJ> lstPJ = new List<Note_PJ>();

                while (reader.Read())
                {
                    // Column 8 is not passed to the constructor, and the last constructor argument
                    // is null; any attachment is set only below. The date must be non-null, which
                    // is why the signature branches substitute '0001-01-01'.
                    Note_PJ pj = new Note_PJ(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3),
                        reader.GetString(4), reader.GetDateTime(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetString(10),null);
                    // Signature rows carry null here, so only stored attachments are decompressed
                    // and the rest keep no attachment.
                    if (!reader.IsDBNull(9))
                        pj.PieceJointe = (Methodes.DeCompressByteArray((byte[])reader.GetValue(9)));

                    // Column 11 comes from the literal in each branch, so this is 0 for notes and
                    // signatures and 1 for client activity notes.
                    pj.TypePieceJointe = (Note_PJ.TypePJ)reader.GetInt16(11);
                    lstPJ.Add(pj);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return lstPJ;
            }

            /// <summary>
            /// Returns null when the transaction has no transport row; only the first row is read
            /// if several exist.
            /// </summary>
            public Transaction.Transport GetTransport(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText =
                    "select * from transactions_transport where idtransaction = @idTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                Transaction.Transport transport = null;
                if (reader.Read())
                {
                    // Reading by ordinal assumes transactions_transport columns run id,
                    // transaction, supplier, frequency, payment mode, charge, pickup flag.
                    transport = new Transaction.Transport(reader.GetInt32(0), reader.GetInt32(1));
                    if (!reader.IsDBNull(2)) transport.IdFournisseur = reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) transport.IdFrequence = reader.GetInt32(3);
                    if (!reader.IsDBNull(4)) transport.ModePaiement = (RENSATIX.Comptabilite.Client.EntenteTransport.ModeDePaiement)reader.GetInt16(4);
                    if (!reader.IsDBNull(5)) transport.Charge = reader.GetDecimal(5);
                    // The pickup flag has no null check; any nonzero value means a pickup.
                    transport.Cueillette = System.Convert.ToBoolean(reader.GetInt16(6));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return transport;
            }

            /// <summary>
            /// Same mapping as GetTransport, plus supplier name and French and English frequency
            /// labels for display.
            /// </summary>
            public Transaction.Transport GetTransportPourAffichage(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // The left joins keep the transport row when no supplier or frequency is set, and
                // IFNULL turns the missing names into empty strings so the GetString calls below
                // never read null.
                commande.CommandText =
                    "select t.*, ifnull(f.nom,''), ifnull(ty.descriptionfr, ''), ifnull(ty.descriptionan, '') from transactions_transport as t left join fournisseur_s as f on f.idfournisseur = t.idfournisseur left join typeentite as ty on ty.id = t.idfrequence where t.idtransaction = @idTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                Transaction.Transport transport = null;
                if (reader.Read())
                {
                    transport = new Transaction.Transport(reader.GetInt32(0), reader.GetInt32(1));
                    if (!reader.IsDBNull(2)) transport.IdFournisseur = reader.GetInt32(2);
                    if (!reader.IsDBNull(3)) transport.IdFrequence = reader.GetInt32(3);
                    if (!reader.IsDBNull(4)) transport.ModePaiement = (RENSATIX.Comptabilite.Client.EntenteTransport.ModeDePaiement)reader.GetInt16(4);
                    if (!reader.IsDBNull(5)) transport.Charge = reader.GetDecimal(5);
                    transport.Cueillette = System.Convert.ToBoolean(reader.GetInt16(6));
                    // Ordinals 7 to 9 come right after t.*, so this assumes the transport table
                    // has exactly seven columns.
                    transport.Fournisseur = reader.GetString(7);
                    transport.FrequenceFr = reader.GetString(8);
                    transport.FrequenceAn = reader.GetString(9);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return transport;
            }

            /// <summary>
            /// True when at least one detail line of the transaction uses the product configured in
            /// parametre as the transport-fee product.
            /// </summary>
            public bool FraisTransportCharger(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                commande.CommandText =
                    "select dtl.idtransactions_detail from transactions_detail as dtl join parametre as p on p.idproduit_frais_transport = dtl.idproduit where dtl.idtransaction = @idTransac limit 1";

                MySqlDataReader reader = commande.ExecuteReader();
                // HasRows is enough here: no row needs to be read, and LIMIT 1 keeps the result to
                // at most one row.
                bool trouve = reader.HasRows;
                reader.Dispose();
                commande.Parameters.Clear();
                return trouve;
            }

            /// <summary>
            /// Lists every sale transaction with display strings for the preparation dashboard,
            /// newest required date first.
            /// </summary>
            public List<frmDashboardBonPreparation.BonPreparation> GetLstBonsPreparation(MySqlCommand commande)
            {
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)Entites.Transaction.TypeDeTransaction.bonDeVente;
                // For type_client 1 only the name is shown; otherwise first and last name are
                // joined, so a missing first name leaves a leading space. Under DESC, MySQL places
                // null required dates after all dated rows, and date_transaction breaks ties.
                commande.CommandText =
                    "select t.idtransactions, t.reference, t.date_transaction, t.date_requise, t.facture, if (c.type_client = 1, c.nom, concat(ifnull(c.prenom, ''), ' ', c.nom)) Client, concat(c.adresse, ' ', c.ville, ', (', (select p.nom_fr from province_s as p where p.idprovince = c.idprovince), ') ', c.code_postal) AdresseClient, concat(ifnull(t.expedie_a1, ''), ' ', ifnull(t.expedie_a2, '')) ExpedieA, concat(ifnull(t.expedie_a3, ''), ' ', ifnull(t.expedie_a4, '')) ExpedieA2 from transactions as t join client_s as c on c.idclient = t.idclient where t.type_transaction = @type order by t.date_requise desc, t.date_transaction desc;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<frmDashboardBonPreparation.BonPreparation> lstBonPreparation =
                    new List<frmDashboardBonPreparation.BonPreparation>();

                while (reader.Read())
                {
                    frmDashboardBonPreparation.BonPreparation bonPrepa =
                        new frmDashboardBonPreparation.BonPreparation();
                    bonPrepa.IdTransaction = reader.GetInt32(0);
                    // The reference column is read as an Int32 here, not as a string.
                    bonPrepa.Reference = reader.GetInt32(1);
                    bonPrepa.DateTransaction = reader.GetDateTime(2);
                    // Only the required date is optional; the remaining columns are read without
                    // null checks.
                    if (!reader.IsDBNull(3)) bonPrepa.DateRequise = reader.GetDateTime(3);
                    bonPrepa.Facture = reader.GetString(4);
                    bonPrepa.Client = reader.GetString(5);
                    bonPrepa.AdresseClient = reader.GetString(6);
                    bonPrepa.ExpedieA = reader.GetString(7);
                    bonPrepa.ExpedieA2 = reader.GetString(8);
                    lstBonPreparation.Add(bonPrepa);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return lstBonPreparation;
            }

            /// <summary>
            /// Returns a two-slot array: slot 0 is the base30 signature string, slot 1 its date as
            /// a short date string in the current culture. Both slots stay null when the
            /// transaction has no signature.
            /// </summary>
            public object[] GetSignatureTransactionParIdTransaction(MySqlCommand commande, int idtransaction)
            {
                commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = idtransaction;
                // Ordering by date descending with LIMIT 1 keeps only the most recent signature
                // when several were captured.
                commande.CommandText = "select base30,date from signature_transaction where idtransaction = @idtransaction order by date desc limit 1";
                MySqlDataReader reader = commande.ExecuteReader();
                object[] signature = new object[2];
                if (reader.Read())
                {
                    signature[0] = reader.GetString(0);
                    signature[1] = reader.GetDateTime(1).ToShortDateString();
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return signature;
            }

            /// <summary>
            /// Removes the project rows linked to a transaction detail line, both product and
            /// fixed-price lines; other line types for the same detail line stay.
            /// </summary>
            public void DeleteLstProjetParIdLigneDetail(MySqlCommand commande, int idligne)
            {
                commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idligne;
                commande.Parameters.Add("@produit", MySqlDbType.Int32).Value = (int)RENSATIX.Entites.Projet.TypeLigne.produits;
                commande.Parameters.Add("@produitForf", MySqlDbType.Int32).Value = (int)RENSATIX.Entites.Projet.TypeLigne.forfaitaire;
                commande.CommandText =
                "delete from transactions_conception_soumission  where id_ligne_transaction = @idligne and (type_ligne = @produit or type_ligne = @produitForf);";
                // The DELETE runs through ExecuteReader; disposing the reader right away completes
                // the statement before the parameters are cleared.
                MySqlDataReader reader = commande.ExecuteReader();
                reader.Dispose();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// True when the detail line appears in a project as a product line, whatever its
            /// category.
            /// </summary>
            public bool IdLigneDetailExisteDansProjet(MySqlCommand commande, int idligne)
            {
                commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idligne;
                commande.Parameters.Add("@type_ligne", MySqlDbType.Int32).Value = (int)RENSATIX.Entites.Projet.TypeLigne.produits;
                commande.CommandText =
                    "select idprojet from transactions_conception_soumission  where id_ligne_transaction = @idligne " +
                    " and type_ligne = @type_ligne limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool existe = false;
                if (reader.Read()) existe = true;
                reader.Dispose();
                commande.Parameters.Clear();
                return existe;
            }

            /// <summary>
            /// Narrower than IdLigneDetailExisteDansProjet: the product line must also be in the
            /// materials category.
            /// </summary>
            public bool IdLigneDetailExisteDansProjetMateriaux(MySqlCommand commande, int idligne)
            {
                commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idligne;
                commande.Parameters.Add("@type_ligne", MySqlDbType.Int32).Value = (int)RENSATIX.Entites.Projet.TypeLigne.produits;
                commande.Parameters.Add("@materiau", MySqlDbType.Int32).Value = (int)RENSATIX.Entites.Projet.TypeCategorie.materiaux;
                commande.CommandText =
                    "select idprojet from transactions_conception_soumission  where id_ligne_transaction = @idligne " +
                    " and type_ligne = @type_ligne and type_categorie = @materiau limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool existe = false;
                if (reader.Read()) existe = true;
                reader.Dispose();
                commande.Parameters.Clear();
                return existe;
            }

            /// <summary>
            /// True when the detail line is a product or fixed-price line in the installation
            /// category.
            /// </summary>
            public bool IdLigneDetailExisteDansProjetInstallation(MySqlCommand commande, int idligne)
            {
                commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idligne;
                commande.Parameters.Add("@produits", MySqlDbType.Int32).Value = (int)RENSATIX.Entites.Projet.TypeLigne.produits;
                commande.Parameters.Add("@forfaitaire", MySqlDbType.Int32).Value = (int)RENSATIX.Entites.Projet.TypeLigne.forfaitaire;
                commande.Parameters.Add("@installation", MySqlDbType.Int32).Value = (int)RENSATIX.Entites.Projet.TypeCategorie.installation;
                commande.CommandText =
                    "select idprojet from transactions_conception_soumission  where id_ligne_transaction = @idligne " +
                    " and (type_ligne = @produits || type_ligne = @forfaitaire) and type_categorie = @installation limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool existe = false;
                if (reader.Read()) existe = true;
                reader.Dispose();
                commande.Parameters.Clear();
                return existe;
            }
            /// <summary>
            /// True when the detail line appears in any project row, with no filter on line type or
            /// category.
            /// </summary>
            public bool IdLigneDetailExisteDansProjetSansType(MySqlCommand commande, int idligne)
            {
                commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = idligne;

                commande.CommandText =
                    "select idprojet from transactions_conception_soumission  where id_ligne_transaction = @idligne limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool existe = false;
                if (reader.Read()) existe = true;
                reader.Dispose();
                commande.Parameters.Clear();
                return existe;
            }

            /// <summary>
            /// Maps a project row by ordinal; returns null when no row matches. If several rows
            /// share the id, each one overwrites the previous and the last row read is returned.
            /// </summary>
            public Entites.Projet GetProjetParIdProjet(MySqlCommand commande, int idprojet)
            {
                commande.Parameters.Add("@idProjet", MySqlDbType.Int32).Value = idprojet;

                commande.CommandText =
                    "SELECT  * from transactions_conception_soumission WHERE  idprojet = @idProjet";

                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Projet projet = null;
                while (reader.Read())
                {
                    // Ordinal 9 is passed before ordinal 8, columns 13 and 14 are not read and 0
                    // is passed in their place, and ordinal 21 goes both to the constructor and to
                    // EstUnique below. Changing the constructor signature or the table layout
                    // means rechecking this whole list.
                    projet = new Entites.Projet(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetString(3), reader.GetDecimal(4),
                        reader.GetInt32(5), reader.GetInt32(6), (Entites.Projet.TypeLigne)reader.GetInt16(7), reader.GetInt32(9), reader.GetInt32(8), reader.GetString(10),
                         reader.GetInt32(11), (Entites.Projet.TypeCategorie)reader.GetInt16(12), 0, 0, reader.GetBoolean(15),
                         reader.GetDecimal(16), reader.GetDecimal(17), reader.GetString(18), reader.GetInt32(20), reader.GetBoolean(21));
                    // Ordinal 19 is not part of the constructor call, so it is set after
                    // construction.
                    projet.GenererDansLaSoumission = reader.GetBoolean(19);
                    projet.EstUnique = reader.GetBoolean(21);
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return projet;
            }
            /// <summary>
            /// Sums the amounts paid on supplier invoice details linked to any detail line of the
            /// transaction.
            /// </summary>
            public decimal MontantFacturerAuxFournisseursDeService(MySqlCommand commande, int idTransac)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                // SUM without GROUP BY always returns one row, and IFNULL turns the no-match null
                // into 0, so the result is 0 when nothing was invoiced.
                commande.CommandText = "select ifnull(sum(f.montant_paye),0) from transactions_detail as dtl join fournisseur_s_facture_detail as f on f.idtransaction_detail = dtl.idtransactions_detail where dtl.idtransaction = @idTransac;";
                MySqlDataReader reader = commande.ExecuteReader();

                decimal montant = 0;
                if (reader.Read()) montant = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();
                return montant;
            }

            /// <summary>
            /// Returns the order line linked to a transaction detail line with its quantity still
            /// free to allocate, or null when no order line has that sequence.
            /// </summary>
            public StructDisponibleParCommande? GetQteDispoEnCommandeParIdLigneTransac(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                // Available means ordered minus received, or 0 once final reception is marked,
                // minus everything already reserved in transactions_priorite. For example, 10
                // ordered, 4 received and 3 reserved gives 3. After final reception with 3
                // reserved it gives -3, so the value can be negative.
                commande.CommandText =
                    "select dtl.idlignecommande, ifnull(if (dtl.receptionfinale = 1, 0, dtl.qtecommande - dtl.qterecu),0) - ifnull((select sum(p.quantite) from transactions_priorite as p where p.idlignecommande = dtl.idlignecommande),0) from detail_commande as dtl where dtl.sequence_bv = @idLigneTransac;";

                MySqlDataReader reader = commande.ExecuteReader();
                StructDisponibleParCommande? disponible = null;
                if (reader.Read())
                {
                    // Only the first matching order line is used, even if several share the same
                    // sequence.
                    disponible = new StructDisponibleParCommande(reader.GetInt32(0), reader.GetDecimal(1));
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return disponible;
            }

            /// <summary>
            /// Lists pending order requests and transfers for a transaction detail line.
            /// </summary>
            public List<Transaction.ProduitACommander> GetLstDemandeParIdLigneTransaction(MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                commande.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)Transaction.Detail.Statut.commande;
                // The first branch keeps untreated order details whose status is not "commande",
                // skipping orders flagged as modification requests. The second branch adds
                // untreated transfer details with a fixed status 1 and no supplier name. Both
                // branches must keep eight columns in the same order.
                commande.CommandText =
                    "select c.date, ifnull(c.commentaire, ''), dtl.quantite, ifnull(um.codefr, ''), c.date_requise, ifnull(dtl.instruction, ''), dtl.statut, ifnull(f.nom, '') from transactions_commande_detail as dtl join transactions_commande as c on c.idtransactions_commande = dtl.idtransactions_commande and c.demande_de_modification = 0 join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join fournisseur_s as f on f.idfournisseur = dtlTransac.idfournisseur left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0 and dtl.statut <> @statut" +
                    " union all " +
                    "select c.date, ifnull(c.commentaire, ''), dtl.quantite, ifnull(um.codefr, ''), c.date_requise, ifnull(dtl.instruction, ''), 1, '' from transactions_transfert_detail as dtl join transactions_transfert as c on c.idtransactions_transfert = dtl.idtransactions_transfert join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction left join unite_vente as um on um.id = dtlTransac.idunite_mesure where dtl.idlignetransaction = @idLigneTransac and dtl.traite = 0;";
                MySqlDataReader reader = commande.ExecuteReader();

                List<Transaction.ProduitACommander> lstCommandes = new List<Transaction.ProduitACommander>();

                while (reader.Read())
                {
                    // The required date at ordinal 4 is read with no null check, so both branches
                    // need a non-null date_requise.
                    lstCommandes.Add(new Transaction.ProduitACommander(reader.GetDateTime(0), reader.GetString(1),
                        reader.GetDecimal(2), reader.GetString(3), reader.GetDateTime(4), reader.GetString(5),
                        (Transaction.Detail.Statut)reader.GetInt16(6), reader.GetString(7)));
                }

                reader.Dispose();
                commande.Parameters.Clear();
                return lstCommandes;
            }
        }
    }
}
