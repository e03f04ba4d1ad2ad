/*
 * Reads supplier purchase orders and their lines from MySQL through a `MySqlCommand` that the
 * caller supplies and keeps open. It turns the rows into `CommandeFournisseur` and
 * `DetailCommande` objects. Every method follows the same cycle: add named parameters, set
 * `CommandText`, read with a `MySqlDataReader`, dispose the reader, then clear `Parameters`. That
 * cycle lets the caller pass the same command from one call to the next. Most rows are read by
 * column position, so each method depends on the column order of `SELECT *` or of its own select
 * list.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class CommandeFournisseur
        {
            public CommandeFournisseur() { }

            /// <summary>
            /// Loads the order whose `NoCommande` equals `numero`, or returns null when no row
            /// matches. If several rows match, only the first one read is used.
            /// </summary>
            public RENSATIX.Entites.CommandeFournisseur GetCommandeParNumero(MySqlCommand commande, string numero)
            {             
                // The parameter is added by name on the shared command. The `Parameters.Clear()`
                // at the end is what lets the next call add `@numero` again without a
                // duplicate-name clash.
                commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero;
                commande.CommandText = "SELECT * FROM commande WHERE NoCommande=@numero";
                MySqlDataReader data = commande.ExecuteReader();

                RENSATIX.Entites.CommandeFournisseur commandeF = null;
                if (data.Read())
                {
                    decimal? pourcentageReceptionMin = null;
                    // Column 16 is the only nullable constructor argument, so it is passed as a
                    // `decimal?` and stays null when the database holds NULL.
                    if (!data.IsDBNull(16))
                        pourcentageReceptionMin = data.GetDecimal(16);

                    // Columns 0–17 go to the constructor by position. Column 13 is a small integer
                    // where any nonzero value becomes `true`. Columns 14 and 17 are cast directly
                    // to the `EnvoyerPar` and `ModeDExpedition` enums, so the stored numbers must
                    // match those enum values.
                    commandeF = new Entites.CommandeFournisseur(data.GetInt32(0), data.GetInt32(1), data.GetString(2), data.GetDateTime(3), data.GetString(4),
                        data.GetString(5), data.GetString(6),
                        data.GetDouble(7), data.GetInt32(8), data.GetString(9), data.GetInt32(10), data.GetInt32(11),
                        data.GetInt32(12), Convert.ToBoolean(data.GetInt16(13)), (RENSATIX.Entites.CommandeFournisseur.EnvoyerPar)data.GetInt16(14), data.GetInt32(15), pourcentageReceptionMin, (RENSATIX.Entites.CommandeFournisseur.ModeDExpedition)data.GetInt16(17));                                        

                    // Column 18 may be NULL and is not a constructor argument. It is set
                    // afterwards only when present, so otherwise `CommentaireExpedition` keeps
                    // whatever the constructor gave it.
                    if (!data.IsDBNull(18))
                        commandeF.CommentaireExpedition = data.GetString(18);
                }
                // The reader must be disposed before the same command or connection can run
                // another query. This is why it happens before the method returns.
                data.Dispose();

                commande.Parameters.Clear();
                return commandeF;
            }         

            /// <summary>
            /// Same mapping as `GetCommandeParNumero`, but the order is matched on its primary key
            /// `Id`, so at most one row can be found.
            /// </summary>
            public RENSATIX.Entites.CommandeFournisseur GetCommandeParId(MySqlCommand commande, int idCommande)
            {
                commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = idCommande;
                commande.CommandText = "SELECT * FROM commande WHERE Id=@idCommande";
                MySqlDataReader data = commande.ExecuteReader();

                RENSATIX.Entites.CommandeFournisseur commandeF = null;
                if (data.Read())
                {
                    decimal? pourcentageReceptionMin = null;
                    if (!data.IsDBNull(16))
                        pourcentageReceptionMin = data.GetDecimal(16);

                    commandeF = new RENSATIX.Entites.CommandeFournisseur(data.GetInt32(0), data.GetInt32(1), data.GetString(2), data.GetDateTime(3), data.GetString(4),
                        data.GetString(5), data.GetString(6),
                        data.GetDouble(7), data.GetInt32(8), data.GetString(9), data.GetInt32(10), data.GetInt32(11),
                        data.GetInt32(12), Convert.ToBoolean(data.GetInt16(13)), (RENSATIX.Entites.CommandeFournisseur.EnvoyerPar)data.GetInt16(14), data.GetInt32(15), pourcentageReceptionMin,(RENSATIX.Entites.CommandeFournisseur.ModeDExpedition)data.GetInt16(17));

                    if (!data.IsDBNull(18))
                        commandeF.CommentaireExpedition = data.GetString(18);
                }
                data.Dispose();

                commande.Parameters.Clear();
                return commandeF;
            }

            /// <summary>
            /// Returns true when at least one supplier invoice line is tied, through receptions, to
            /// any line of the order `idCommande`.
            /// </summary>
            public bool EstComptabilise(MySqlCommand commande, int idCommande)
            {
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                // The join runs invoice detail → reception location → reception → order line,
                // filtered on the order id. `limit 1` is enough because only the existence of a
                // row matters, not its value.
                commande.CommandText = "select dtl.idfacture_detail from fournisseur_s_facture_detail as dtl join reception_loc as rl on rl.idreception_loc = dtl.idreception_loc join reception as r on r.idreception = rl.idreception join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne and dtlComm.idcommande = @idComm limit 1;";
                MySqlDataReader data = commande.ExecuteReader();

                // Only `HasRows` is checked and no row is read. An order with no received and
                // invoiced line returns false.
                bool estComptabilise = data.HasRows;
                data.Dispose();

                commande.Parameters.Clear();
                return estComptabilise;
            }

            /// <summary>
            /// Returns the unit cost and order date from the most recent order line for `idProduit`
            /// whose ordered quantity is positive.
            /// </summary>
            public (decimal cout, DateTime dateDerniereCommande) GetDernierPrixPayer(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", System.Data.DbType.Int32).Value = idProduit;
                // "Most recent" means the highest `idlignecommande`, not the latest order date.
                // Lines with zero or negative quantity are skipped.
                commande.CommandText = "select dtl.cout, c.date from detail_commande as dtl join commande as c on c.id = dtl.idcommande where dtl.idproduit = @idProd and dtl.QteCommande > 0 order by dtl.idlignecommande desc limit 1;";
                MySqlDataReader data = commande.ExecuteReader();

                // When the product was never ordered, the result is cost 0 with the current time
                // as date. A caller can only tell this apart from a real zero cost by looking at
                // the date.
                decimal cout = 0;
                DateTime dateDerniereCommande = DateTime.Now;
                if (data.Read())
                {
                    cout = data.GetDecimal(0);
                    dateDerniereCommande = data.GetDateTime(1);
                }
                data.Dispose();

                commande.Parameters.Clear();

                return (cout, dateDerniereCommande);

            }

            /// <summary>
            /// Builds the display list for one order: its active lines, its cancelled lines, and an
            /// extra instruction pseudo-line after each line that has an instruction.
            /// `idFournisseur` only picks which supplier product code is shown.
            /// </summary>
            public List<DetailCommande> GetLstDetailPourAffichage(MySqlCommand commande, int idCommande, int idFournisseur)
            {
                commande.Parameters.Add("@idComm", MySqlDbType.Int32).Value = idCommande;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;

                // The first SELECT returns `dtl.*` (26 columns, read as 0–25) followed by joined
                // extras at 26–42. It marks each row with `TypeLigne` 0. The second SELECT reads
                // `detail_commande_annule` and must produce the same 43 columns in the same order.
                // It fills fields it lacks with constants (received 0, dates `NOW()`, instruction
                // empty) and marks each row with `TypeLigne` 3. `GROUP BY idlignecommande` keeps
                // one row per line even when a LEFT JOIN matches several rows.
                commande.CommandText = @"SELECT dtl.*, IFNULL(t.reference, 0),
IFNULL(p.numero, ''), IFNULL(p.categorieproduit, 0),
IFNULL(stck.numero, 0), IFNULL(demande.instruction, ''), IFNULL(dtlTransac.description, ''), IFNULL(dtl.description, IFNULL(p.descriptionan, '')), IFNULL(dtl.description, IFNULL(p.descriptionfr, '')), dtl.conversion_metre_carre, IFNULL(dcdm.statut, 0), 0 TypeLigne,
pf.code_fournisseur,
dtlTransac.ligne, p.largeur, p.couvrance, p.epaisseur,
IF(dtlTransac.idtransactions_detail IS NOT NULL,
(SELECT GROUP_CONCAT(CONCAT(pf.code, IF(tdpf.option_supplementaire IS NOT NULL AND tdpf.option_supplementaire <> '', CONCAT(' (', tdpf.option_supplementaire, ')'), '')) SEPARATOR ', ') 
FROM transactions_detail_procede_fabrication AS tdpf JOIN procede_fabrication AS pf ON pf.idprocede = tdpf.idprocede_fabrication
WHERE tdpf.idtransactions_detail = dtlTransac.idtransactions_detail), NULL)
FROM detail_commande AS dtl
LEFT JOIN transactions_detail AS dtlTransac ON dtlTransac.idtransactions_detail = dtl.sequence_bv
LEFT JOIN transactions AS t ON t.idtransactions = dtlTransac.idtransaction
LEFT JOIN produit AS p ON p.id = dtl.idproduit
LEFT JOIN stock AS stck ON stck.id = dtl.idstock
LEFT JOIN transactions_commande_detail AS demande ON demande.idlignetransaction = dtl.sequence_bv
LEFT JOIN detail_commande_demande_modification AS dcdm ON dcdm.idlignecommande = dtl.IdLigneCommande
LEFT JOIN produit_fournisseur AS pf ON pf.idproduit = p.id AND pf.idfournisseur = @idFourn
WHERE dtl.idcommande = @idComm
GROUP BY dtl.idlignecommande UNION ALL
SELECT dtl.idlignecommande, dtl.idcommande, dtl.idsuccursale, dtl.idstock, dtl.idproduit, dtl.qtecommande, 0, dtl.cout, '', dtl.frais_transport, NOW(), NOW(), dtl.idunite_mesure,
0,0,0,0,0,0,dtl.mode_livraison, 0, 0, 0, 0,
NULL,
NULL, 0, IFNULL(p.numero, ''), IFNULL(p.categorieproduit, 0),
IFNULL(stck.numero, 0), '', '', IFNULL(p.descriptionan, ''), IFNULL(p.descriptionfr, ''), 0,0, 3 TypeLigne, NULL, NULL, p.largeur, p.couvrance, p.epaisseur, NULL
FROM detail_commande_annule AS dtl
LEFT JOIN produit AS p ON p.id = dtl.idproduit
LEFT JOIN stock AS stck ON stck.id = dtl.idstock
WHERE dtl.idcommande = @idComm
GROUP BY dtl.idlignecommande;";

                MySqlDataReader data = commande.ExecuteReader();

                List<DetailCommande> lstdtlCommande = new List<DetailCommande>();

                // Columns 0–24 are mapped exactly as in `GetDtlCommParIdDtlTransac`, because they
                // are the same `detail_commande` layout.
                while (data.Read())
                {
                    DetailCommande dtlCommande = new DetailCommande();
                    dtlCommande.idLigneCommande = data.GetInt32(0);
                    dtlCommande.idCommande = data.GetInt32(1);
                    dtlCommande.idSuccursale = data.GetInt32(2);
                    dtlCommande.idStock = data.GetInt32(3);
                    dtlCommande.idProduit = data.GetInt32(4);
                    dtlCommande.qteCommande = data.GetDecimal(5);
                    dtlCommande.qteRecu = data.GetDecimal(6);
                    dtlCommande.cout = data.GetDouble(7);
                    dtlCommande.etiquette = data.GetString(8);                  
                    dtlCommande.fraisTransport = data.GetDouble(9);
                    dtlCommande.dateReception = data.GetDateTime(10);
                    dtlCommande.dateLivraisonPrevue = data.GetDateTime(11);
                    dtlCommande.idUMesure = data.GetInt32(12);
                    dtlCommande.SequenceBv = data.GetInt32(13);
                    dtlCommande.ReceptionFinale = Convert.ToBoolean(data.GetInt16(14));
                    dtlCommande.ACommander = data.GetDecimal(15);
                    dtlCommande.TypeDeCommande = (DetailCommande.Type)data.GetInt16(16);
                    dtlCommande.Service = Convert.ToBoolean(data.GetInt16(17));
                    dtlCommande.PrixDetail = data.GetDouble(18);
                    dtlCommande.ModeLivraison = data.GetInt32(19);
                    // Columns 20, 21, 22 and 24 are nullable, and are NULL on every cancelled row.
                    // The matching properties are set only when a value is present and otherwise
                    // keep their defaults.
                    if (!data.IsDBNull(20))
                        dtlCommande.SurchargeAchat = data.GetDecimal(20);
                    if (!data.IsDBNull(21))
                        dtlCommande.CoutDeviseEtrangere = data.GetDecimal(21);
                    if (!data.IsDBNull(22))
                        dtlCommande.QuantiteMC = data.GetDecimal(22);
                    dtlCommande.ConversionMetreCarre = (Entites.Produit.TypeConversion)data.GetInt16(23);
                    if (!data.IsDBNull(24))
                        dtlCommande.IdExterneFournisseur = data.GetInt32(24);
                    // The description is looked up by name rather than by index. In the union,
                    // column names come from the first SELECT, so this finds `dtl.description`,
                    // which is NULL for cancelled rows.
                    if (!data.IsDBNull(data.GetOrdinal("description")))
                        dtlCommande.Description = data.GetString(data.GetOrdinal("description"));
                    // Columns 26 onward are the joined extras. The `IFNULL` defaults in the query
                    // (0 or '') make these reads safe when there is no transaction, product, stock
                    // or request row.
                    dtlCommande.Reference = data.GetInt32(26);
                    dtlCommande.Produit = data.GetString(27);
                    dtlCommande.IdCategorie = data.GetInt32(28);
                    dtlCommande.NumeroStock = data.GetInt32(29);
                    dtlCommande.Instruction = data.GetString(30);
                    dtlCommande.DescriptionTransaction = data.GetString(31);
                    // Both language descriptions prefer the line's own `description` and fall back
                    // to the product's English or French text.
                    dtlCommande.DescriptionProduitAn = data.GetString(32);
                    dtlCommande.DescriptionProduitFr = data.GetString(33);
                    // Column 34 repeats `dtl.conversion_metre_carre` (0 for cancelled rows). It
                    // assigns the same value already read from column 23.
                    dtlCommande.ConversionMetreCarre = (Entites.Produit.TypeConversion)data.GetInt16(34);
                    // A line with no modification request reads status 0 because of the
                    // `IFNULL(dcdm.statut, 0)` in the query.
                    dtlCommande.StatutDemande = (DetailCommande.DemandeModification.StatutDemande)data.GetInt16(35);
                    // 0 marks an active line and 3 a cancelled one, as set by the two SELECT
                    // branches.
                    dtlCommande.TypeDeLigne = (DetailCommande.TypeLigne)data.GetInt16(36);
                    if (!data.IsDBNull(37))
                        dtlCommande.CodeFournisseur = data.GetString(37);
                    if (!data.IsDBNull(38))
                        dtlCommande.LigneBV = data.GetInt32(38).ToString();
                    if (!data.IsDBNull(39))
                        dtlCommande.Largeur = data.GetDecimal(39);
                    if (!data.IsDBNull(40))
                        dtlCommande.Couvrance = data.GetDecimal(40);
                    if (!data.IsDBNull(41))
                        dtlCommande.Epaisseur = data.GetDecimal(41);
                    // Column 42 lists the line's manufacturing processes. It joins each code with
                    // its optional supplement in parentheses and separates entries with ", ". For
                    // example, codes `A` (option `x`) and `B` give "A (x), B". Inside that
                    // subquery, `pf` names `procede_fabrication`, not the outer
                    // `produit_fournisseur` join. The column is NULL when the line has no
                    // transaction detail.
                    if (!data.IsDBNull(42))
                        dtlCommande.ProcedesAFabriquer = data.GetString(42);

                    // The mobile quantity labels are built in the current interface language from
                    // the quantities just read. Cancelled lines always show received 0.
                    if (Langue.IsAnglais())
                    {
                        dtlCommande.QteCommandeMobile = "Quantity ordered: " + Methodes.DecimalToString(dtlCommande.qteCommande);
                        dtlCommande.QteRecuMobile = "Quantity received: " + Methodes.DecimalToString(dtlCommande.qteRecu);
                    }
                    else
                    {
                        dtlCommande.QteCommandeMobile = "Quantité commandée " + Methodes.DecimalToString(dtlCommande.qteCommande);
                        dtlCommande.QteRecuMobile = "Quantité reçue: " + Methodes.DecimalToString(dtlCommande.qteRecu);
                    }

                    lstdtlCommande.Add(dtlCommande);

                    // A line with a non-blank instruction is followed right away by a pseudo-line
                    // that carries only that instruction and the same `SequenceBv`. Cancelled rows
                    // have an empty instruction, so they never get one.
                    if (!string.IsNullOrWhiteSpace(dtlCommande.Instruction))
                    {
                        DetailCommande dtlInstruction = new DetailCommande();
                        dtlInstruction.Instruction = dtlCommande.Instruction;
                        dtlInstruction.SequenceBv = dtlCommande.SequenceBv;
                        dtlInstruction.TypeDeLigne = DetailCommande.TypeLigne.instruction;
                        lstdtlCommande.Add(dtlInstruction);
                    }
                }

                data.Dispose();
                commande.Parameters.Clear();
                return lstdtlCommande;
            }

            /// <summary>
            /// Returns the first order line whose `sequence_bv` equals `idDtlTransac`, or null when
            /// none exists. Only columns 0–24 and `description` are mapped.
            /// </summary>
            public DetailCommande GetDtlCommParIdDtlTransac(MySqlCommand commande, int idDtlTransac)
            {
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlTransac;
                commande.CommandText = "select * from detail_commande where sequence_bv = @idDtl;";

                MySqlDataReader data = commande.ExecuteReader();
                DetailCommande dtlCommande = null;
                if (data.Read())
                {
                    dtlCommande = new DetailCommande();
                    dtlCommande.idLigneCommande = data.GetInt32(0);
                    dtlCommande.idCommande = data.GetInt32(1);
                    dtlCommande.idSuccursale = data.GetInt32(2);
                    dtlCommande.idStock = data.GetInt32(3);
                    dtlCommande.idProduit = data.GetInt32(4);
                    dtlCommande.qteCommande = data.GetDecimal(5);
                    dtlCommande.qteRecu = data.GetDecimal(6);
                    dtlCommande.cout = data.GetDouble(7);
                    dtlCommande.etiquette = data.GetString(8);
                    dtlCommande.fraisTransport = data.GetDouble(9);
                    dtlCommande.dateReception = data.GetDateTime(10);
                    dtlCommande.dateLivraisonPrevue = data.GetDateTime(11);
                    dtlCommande.idUMesure = data.GetInt32(12);
                    dtlCommande.SequenceBv = data.GetInt32(13);
                    dtlCommande.ReceptionFinale = Convert.ToBoolean(data.GetInt16(14));
                    dtlCommande.ACommander = data.GetDecimal(15);
                    dtlCommande.TypeDeCommande = (DetailCommande.Type)data.GetInt16(16);
                    dtlCommande.Service = Convert.ToBoolean(data.GetInt16(17));
                    dtlCommande.PrixDetail = data.GetDouble(18);
                    dtlCommande.ModeLivraison = data.GetInt32(19);
                    if (!data.IsDBNull(20))
                        dtlCommande.SurchargeAchat = data.GetDecimal(20);
                    if (!data.IsDBNull(21))
                        dtlCommande.CoutDeviseEtrangere = data.GetDecimal(21);
                    if (!data.IsDBNull(22))
                        dtlCommande.QuantiteMC = data.GetDecimal(22);
                    dtlCommande.ConversionMetreCarre = (Entites.Produit.TypeConversion)data.GetInt16(23);
                    if (!data.IsDBNull(24))
                        dtlCommande.IdExterneFournisseur = data.GetInt32(24);
                    if (!data.IsDBNull(data.GetOrdinal("description")))
                        dtlCommande.Description = data.GetString(data.GetOrdinal("description"));
                }

                data.Dispose();
                commande.Parameters.Clear();

                return dtlCommande;
            }

            /// <summary>
            /// Returns the order's lines for printing. When the `GrouperProduitIdentiqueBC` setting
            /// is on, identical lines are merged and their quantities added.
            /// </summary>
            public List<DetailCommande> GetDtlCommPourImpression(MySqlCommand commande, int idCommande)
            {
                // `Parametre` is created with the same command before `@id` is added. Only its
                // `GrouperProduitIdentiqueBC` flag is read here.
                Parametre parametre = new Parametre(commande, null, null, true);
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;

                commande.CommandText = "SELECT idlignecommande, idcommande, idsuccursale, idstock, idproduit, ";
                // When grouping, ordered quantity, received quantity and later `quantite_mc` are
                // summed. The columns stay at the same positions, so the reading loop is the same
                // in both modes.
                if (!parametre.GrouperProduitIdentiqueBC)
                    commande.CommandText += "qtecommande, qterecu, ";
                else
                    commande.CommandText += "sum(qtecommande), sum(qterecu), ";
                commande.CommandText += "cout, etiquette, fraistransport, datereception, datelivraisonprevue, idumesure, sequence_bv, receptionfinale, acommander, est_backorder, service, prix_detail, mode_livraison, cout_devise_etrangere, ";
                if (!parametre.GrouperProduitIdentiqueBC)
                    commande.CommandText += "quantite_mc, ";
                else
                    commande.CommandText += "sum(quantite_mc), ";
                commande.CommandText += "conversion_metre_carre, description FROM detail_commande WHERE IdCommande=@id ";

                // Lines merge only when product, cost, planned delivery date, unit and
                // square-metre conversion are all equal. For example, two such lines of 3 and 5
                // units print as one line of 8.
                if (parametre.GrouperProduitIdentiqueBC)
                    commande.CommandText += "group by idproduit, cout, datelivraisonprevue, idumesure, conversion_metre_carre;";
                             
                MySqlDataReader data = commande.ExecuteReader();
                List<DetailCommande> listLignes = new List<DetailCommande>();
                while (data.Read())
                {
                    DetailCommande Ligne = new DetailCommande();
                    Ligne.idLigneCommande = data.GetInt32(0);
                    Ligne.idCommande = data.GetInt32(1);
                    Ligne.idSuccursale = data.GetInt32(2);
                    Ligne.idStock = data.GetInt32(3);
                    Ligne.idProduit = data.GetInt32(4);
                    Ligne.qteCommande = data.GetDecimal(5);
                    Ligne.qteRecu = data.GetDecimal(6);
                    Ligne.cout = data.GetDouble(7);
                    Ligne.etiquette = data.GetString(8);
                    Ligne.fraisTransport = data.GetDouble(9);
                    Ligne.dateReception = data.GetDateTime(10);
                    Ligne.dateLivraisonPrevue = data.GetDateTime(11);
                    Ligne.idUMesure = data.GetInt32(12);
                    Ligne.SequenceBv = data.GetInt32(13);
                    Ligne.ReceptionFinale = Convert.ToBoolean(data.GetInt16(14));
                    Ligne.ACommander = data.GetDecimal(15);
                    Ligne.TypeDeCommande = (DetailCommande.Type)data.GetInt16(16);
                    Ligne.Service = Convert.ToBoolean(data.GetInt16(17));
                    Ligne.PrixDetail = data.GetDouble(18);
                    Ligne.ModeLivraison = data.GetInt32(19);
                    // This select list has no `surcharge_achat` or external supplier id column.
                    // From column 20 onward the indices are therefore shifted compared with the
                    // other detail readers.
                    if (!data.IsDBNull(20))
                        Ligne.CoutDeviseEtrangere = data.GetDecimal(20);
                    if (!data.IsDBNull(21))
                        Ligne.QuantiteMC = data.GetDecimal(21);
                    Ligne.ConversionMetreCarre = (Entites.Produit.TypeConversion)data.GetInt16(22);
                    if (!data.IsDBNull(23))
                        Ligne.Description = data.GetString(23);
                    listLignes.Add(Ligne);
                }
                data.Dispose();              

                commande.Parameters.Clear();

                return listLignes;
            }
        }
    }
}
