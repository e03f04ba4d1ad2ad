/*
 * Reads purchase-order data for reception. One method returns an order's lines, together with the
 * reception locations already recorded for each line, as one flat list that can be filtered by
 * keywords. The other loads the distributor record of an order. Both take the command from a
 * Connexion and fill its parameters and text. They then open the connection, read rows by column
 * position, close the connection and clear the parameters.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using static RENSATIX.Entites.CommandeFournisseur;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Commande
        {
            #region ... Methods ...

            #region ... Query ...

            /// <summary>
            /// Returns two kinds of rows in one list. Each order line gives a TypeLigne 0 row with
            /// product, stock, transaction and supplier-code data. Each reception_loc entry of that
            /// line gives a TypeLigne 1 row with the branch, shelf and quantity received there.
            /// Sorting by IdLigneComm then TypeLigne puts each line's row directly before its
            /// reception rows, so a caller can group them by walking the list. A blank motscles
            /// returns every line of the order.
            /// </summary>
            public List<DetailCommande> GetLstDetailCommandePourReception(int idCommande, string motscles = "")
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = cnn.MySqlCommande;
                    // @id is shared by both halves of the union, so one parameter ties both to the
                    // same order.
                    mySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idCommande;

                    // Added only when a keyword is given, under the same test that later appends
                    // the clauses using it; the surrounding % makes it a substring match.
                    if(!string.IsNullOrWhiteSpace(motscles))
                        mySqlCommande.Parameters.Add("@motscles", MySqlDbType.String).Value = '%' + motscles + '%';

                    // Only receptions whose type is 0 are joined in the second half of the union.
                    mySqlCommande.Parameters.Add("@type", MySqlDbType.Int16).Value = 0;
                    // First half, order lines only. The four nulls hold the places of the
                    // reception columns so both selects have the same column count. The
                    // description prefers the transaction line's text over the product's.
                    // produit_fournisseur is joined on the order's own supplier, so
                    // CodeFournisseur is that supplier's code only.
                    mySqlCommande.CommandText =
                        "select dtl.*, t.reference, p.numero, ifnull(dtlTr.description, p.descriptionfr), ifnull(dtlTr.description, p.descriptionan), " +
                          "stck.numero, p.categorieproduit, null, null, null, null, 0 TypeLigne, dtl.idlignecommande IdLigneComm,pf.code_fournisseur, p.cup " +
                        "from detail_commande as dtl " +
                        "left join transactions_detail as dtlTr on dtlTr.idtransactions_detail = dtl.sequence_bv " +
                        "left join transactions as t on t.idtransactions = dtlTr.idtransaction " +
                        "join produit as p on p.id = dtl.idproduit " +
                        "join stock as stck on stck.id = dtl.idstock " +
                        "join commande as c on c.id = dtl.idcommande " +
                        "join fournisseur_s as f on f.numero = c.fournisseur " +
                        "left join produit_fournisseur as pf on pf.idproduit = p.id and pf.idfournisseur = f.idfournisseur " +
                        "where dtl.idcommande = @id ";
                    if (!string.IsNullOrWhiteSpace(motscles))
                    {
                        // A line matches if the whole keyword appears in the product number,
                        // supplier code, CUP or stock number, or if every space-separated word
                        // appears in at least one description or private-brand field; the 1 = 1
                        // lets each word clause begin with and.
                        mySqlCommande.CommandText += "and (p.numero like @motscles or ifnull(pf.code_fournisseur,'') like @motscles or p.cup like @motscles or stck.numero like @motscles or (1 = 1 ";
                        // Example: motscles "vis bois" binds @motA0 = %vis% and @motA1 = %bois%,
                        // so a description field set must contain both words. Apostrophes in a
                        // word become spaces before binding.
                        string[] seperators = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int index = 0;
                        foreach (string mot in seperators)
                        {
                            // This half uses the prefix A and the second half uses B, so the two
                            // loops never add the same parameter name to the one command.
                            string nomParametre = "@motA" + index++;
                            mySqlCommande.Parameters.Add(nomParametre, MySqlDbType.String).Value = "%" + mot.Replace('\'', ' ') + "%";
                            mySqlCommande.CommandText += "and (p.descriptionfr like " + nomParametre + " " +
                                "or p.descriptionan like " + nomParametre + " or p.marquepriveefr like " + nomParametre + " or p.marquepriveean like " + nomParametre + ") ";
                        }
                        // Closes the 1 = 1 group and then the outer keyword group opened above.
                        mySqlCommande.CommandText += ")) ";
                    }
                    // Second half, one row per reception_loc entry of a line. The reception id,
                    // branch, shelf name and quantity fill the slots left null above. Descriptions
                    // come straight from the product, and the supplier code and CUP are null, so
                    // those stay unset on reception rows.
                    mySqlCommande.CommandText +=
                        " union all select dtl.*, t.reference, p.numero, p.descriptionfr, p.descriptionan, " +
                        "stck.numero, p.categorieproduit, dtlR.idreception_loc, l.idsuccursale, l.nometagere, dtlR.quantite, 1 TypeLigne, dtl.idlignecommande IdLigneComm, null, null " +
                        "from detail_commande as dtl " +
                        "join reception as r on r.idligne = dtl.idlignecommande and r.type = @type " +
                        "join reception_loc as dtlR on dtlR.idreception = r.idreception " +
                        "join localisation as l on l.id = dtlR.idlocalisation " +
                        "left join transactions_detail as dtlTr on dtlTr.idtransactions_detail = dtl.sequence_bv " +
                        "left join transactions as t on t.idtransactions = dtlTr.idtransaction " +
                        "join produit as p on p.id = dtl.idproduit " +
                        "join stock as stck on stck.id = dtl.idstock " +
                        "join commande as c on c.id = dtl.idcommande " +
                        "join fournisseur_s as f on f.numero = c.fournisseur " +
                        "left join produit_fournisseur as pf on pf.idproduit = p.id and pf.idfournisseur = f.idfournisseur " +
                        "where dtl.idcommande = @id ";

                    // Repeats the keyword filter with the same joins, so a reception row is kept
                    // or dropped by the same rules as its order line.
                    if (!string.IsNullOrWhiteSpace(motscles))
                    {
                        mySqlCommande.CommandText += "and (p.numero like @motscles or ifnull(pf.code_fournisseur,'') like @motscles or p.cup like @motscles or stck.numero like @motscles or (1 = 1 ";
                        string[] seperators2 = motscles.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int index2 = 0;
                        foreach (string mot in seperators2)
                        {
                            string nomParametre = "@motB" + index2++;
                            mySqlCommande.Parameters.Add(nomParametre, MySqlDbType.String).Value = "%" + mot.Replace('\'', ' ') + "%";
                            mySqlCommande.CommandText += "and (p.descriptionfr like " + nomParametre + " " +
                                "or p.descriptionan like " + nomParametre + " or p.marquepriveefr like " + nomParametre + " or p.marquepriveean like " + nomParametre + ") ";
                        }
                        mySqlCommande.CommandText += ")) ";
                    }
                    // The sort uses the aliases of the first select, which name the columns of the
                    // whole union.
                    mySqlCommande.CommandText += " order by IdLigneComm, TypeLigne;";

                    mySqlCommande.Connection.Open();
                    MySqlDataReader dataReader = mySqlCommande.ExecuteReader();

                    List<DetailCommande> lstRetour = new List<DetailCommande>();
                    while (dataReader.Read())
                    {
                        DetailCommande detailCommande = new DetailCommande();
                        // Positions from 26 onward assume dtl.* fills positions 0 to 25; a column
                        // added to detail_commande would shift every later index.
                        detailCommande.idLigneCommande = dataReader.GetInt32(0);
                        detailCommande.idCommande = dataReader.GetInt32(1);
                        detailCommande.idSuccursale = dataReader.GetInt32(2);
                        detailCommande.idStock = dataReader.GetInt32(3);
                        detailCommande.idProduit = dataReader.GetInt32(4);
                        detailCommande.qteCommande = dataReader.GetDecimal(5);
                        detailCommande.qteRecu = dataReader.GetDecimal(6);
                        detailCommande.cout = dataReader.GetDouble(7);
                        detailCommande.etiquette = dataReader.GetString(8);
                        detailCommande.fraisTransport = dataReader.GetDouble(9);
                        detailCommande.dateReception = dataReader.GetDateTime(10);
                        detailCommande.dateLivraisonPrevue = dataReader.GetDateTime(11);
                        detailCommande.idUMesure = dataReader.GetInt32(12);
                        detailCommande.SequenceBv = dataReader.GetInt32(13);
                        // Flags stored as small integers become booleans: 0 gives false, any other
                        // value true.
                        detailCommande.ReceptionFinale = Convert.ToBoolean(dataReader.GetInt16(14));
                        detailCommande.ACommander = dataReader.GetDecimal(15);
                        detailCommande.TypeDeCommande = (DetailCommande.Type)dataReader.GetInt16(16);
                        detailCommande.Service = Convert.ToBoolean(dataReader.GetInt16(17));
                        detailCommande.PrixDetail = dataReader.GetDouble(18);
                        detailCommande.ModeLivraison = dataReader.GetInt32(19);
                        // Nullable columns are read only when not null; otherwise the property
                        // keeps its default.
                        if (!dataReader.IsDBNull(20)) detailCommande.SurchargeAchat = dataReader.GetDecimal(20);
                        if (!dataReader.IsDBNull(21)) detailCommande.CoutDeviseEtrangere = dataReader.GetDecimal(21);
                        if (!dataReader.IsDBNull(22)) detailCommande.QuantiteMC = dataReader.GetDecimal(22);
                        detailCommande.ConversionMetreCarre = (Entites.Produit.TypeConversion)dataReader.GetInt16(23);
                        if (!dataReader.IsDBNull(24)) detailCommande.IdExterneFournisseur = dataReader.GetInt32(24);

                        //Info de la transaction
                        if (!dataReader.IsDBNull(dataReader.GetOrdinal("description"))) detailCommande.Description = dataReader.GetString(dataReader.GetOrdinal("description"));
                        // Null when the line has no linked transaction detail, since transactions
                        // is left-joined.
                        if (!dataReader.IsDBNull(26)) detailCommande.Reference = dataReader.GetInt32(26);

                        //Info sur le produit
                        detailCommande.Produit = dataReader.GetString(27);
                        detailCommande.DescriptionProduitFr = dataReader.GetString(28);
                        detailCommande.DescriptionProduitAn = dataReader.GetString(29);
                        detailCommande.NumeroStock = dataReader.GetInt32(30);
                        detailCommande.IdCategorie = dataReader.GetInt32(31);

                        //Info sur la réception
                        if (!dataReader.IsDBNull(32)) detailCommande.IdReceptionLoc = dataReader.GetInt32(32);
                        if (!dataReader.IsDBNull(33)) detailCommande.IdSuccursaleReception = dataReader.GetInt32(33);
                        if (!dataReader.IsDBNull(34)) detailCommande.Localisation = dataReader.GetString(34);
                        if (!dataReader.IsDBNull(35)) detailCommande.Quantite = dataReader.GetDecimal(35);
                        // Column 37, IdLigneComm, serves only the sort and is not read back.
                        detailCommande.TypeDeLigne = (DetailCommande.TypeLigne)dataReader.GetInt16(36);

                        //Champ additionnel
                        if (!dataReader.IsDBNull(38)) detailCommande.CodeFournisseur = dataReader.GetString(38);
                        // Like the supplier code at 38, CUP is null on reception rows and so is
                        // filled only on order-line rows.
                        if (!dataReader.IsDBNull(39)) detailCommande.CUP = dataReader.GetString(39);
                        lstRetour.Add(detailCommande);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    // Removes this query's parameters from the command once reading is done.
                    cnn.MySqlCommande.Parameters.Clear();

                    return lstRetour;
                }
            }

            /// <summary>
            /// Returns the distributor record whose idcommande matches, built from its first two
            /// columns, or null when no row matches. database and address are handed to the
            /// Connexion as given.
            /// </summary>
            public CommandeDistributeur GetCommandeDistributeurParId(int idCommande, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    MySqlCommand sqlCmd = cnn.MySqlCommande;
                    sqlCmd.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = idCommande;
                    sqlCmd.CommandText = "SELECT * FROM commande_distributeur WHERE idcommande=@idCommande";

                    sqlCmd.Connection.Open();
                    MySqlDataReader mySqlData = sqlCmd.ExecuteReader();
                    CommandeDistributeur retour = null;

                    // Only the first row is read; any further match is ignored.
                    if (mySqlData.Read())
                    {
                        retour = new CommandeDistributeur(mySqlData.GetInt32(0), mySqlData.GetString(1));
                    }

                    sqlCmd.Connection.Close();
                    sqlCmd.Parameters.Clear();
                    return retour;
                }
            }
            #endregion
            #endregion
        }
    }
}
