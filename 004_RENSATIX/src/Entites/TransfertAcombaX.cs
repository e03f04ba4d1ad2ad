/*
 * Selects invoices whose numero_acomba is still null and whose date falls on or before a given
 * day, for transfer. A positive idSucc limits the invoices to one branch.
 * GetLstFacturesPourTransfert returns one row per invoice, with client, seller and computed total.
 * GetJournalVentes returns one row per sold detail line and one per flat-rate line, each with its
 * sales and purchase ledger accounts and computed amounts. Both methods build their SQL by
 * concatenation, adding the branch condition only when idSucc is positive.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    partial class GetDatabase
    {
        public class TransfertAcombaX
        {        

            public TransfertAcombaX() { }

            public List<Transaction.TransfertAcombaX> GetLstFacturesPourTransfert(DateTime date, int idSucc)
            {
                using (Connexion daconnexion = new Connexion(true))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    // The branch filter is optional, so @idSucc is added only when the SQL below
                    // will reference it. Zero or a negative value means all branches.
                    if(idSucc > 0)
                        laCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    laCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    // The client name is nom alone for type_client 1, and otherwise prenom plus
                    // nom. The seller is '???' when no user matches. Invoice type 2 totals its
                    // flat-rate prices. Other types add qte * (prix - prix * escompte) per detail
                    // line, rounded to cents; for example, 3 at 10.00 with escompte 0.15 gives 3 *
                    // 8.50 = 25.50.
                    laCommande.CommandText = "select f.idtransactions_facture, f.idtransaction, t.idclient, t.idusager_vendeur, f.numero, c.numero, f.date, t.idsuccursale, t.reference, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), " +
                        "ifnull(concat(u.prenom, ' ', u.nom), '???'), " +
                        "if (f.type = 2, (select sum(forf.prix) from transactions_forfaitaire as forf where forf.idtransactions_facture = f.idtransactions_facture), " +
                        "ifnull((select sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) " +
                        "from transactions_detail as dtl where dtl.idfacture = f.idtransactions_facture),0)), " +
                        "f.type " +                        
                        "from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction ";
                    // The branch test is placed in the join's ON clause. It acts as a filter here
                    // because the join is an inner join.
                    if(idSucc > 0)    
                        laCommande.CommandText += "and t.idsuccursale = @idSucc ";
                    // Keeps only invoices that have at least one detail row or one flat-rate row.
                    // Dates are compared by their day part only, and the output is ordered by
                    // transaction reference, then invoice number.
                    laCommande.CommandText += "join client_s as c on c.idclient = t.idclient " +
                        "left join usager as u on u.id = t.idusager_vendeur " +
                        "where f.numero_acomba is null and date(f.date) <= date(@date) and (ifnull((select count(dtl.idtransactions_detail) from transactions_detail as dtl where dtl.idfacture = f.idtransactions_facture),0) > 0 " +
                        "or ifnull((select count(forf.idtransactions_forfaitaire) from transactions_forfaitaire as forf where forf.idtransactions_facture = f.idtransactions_facture),0) > 0) " +
                        "order by t.reference, f.numero;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    List<Transaction.TransfertAcombaX> lstFactures = new List<Transaction.TransfertAcombaX>();
                    while (dataReader.Read())
                    {
                        // The mapping is by position and follows the select list above. Column 12
                        // is read as Int16 and cast through int to TypeDeFacture.
                        lstFactures.Add(new Transaction.TransfertAcombaX(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                            dataReader.GetInt32(3), dataReader.GetString(4), dataReader.GetString(5), dataReader.GetDateTime(6),
                            dataReader.GetInt32(7), dataReader.GetInt32(8), dataReader.GetString(9), dataReader.GetString(10),
                            dataReader.GetDecimal(11), (Transaction.Facture.TypeDeFacture)(int)dataReader.GetInt16(12)));
                    }
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return lstFactures;
                }
            }

            public List<Transaction.TransfertAcombaX> GetJournalVentes(DateTime date, int idSucc)
            {
                using (Connexion daconnexion = new Connexion(true))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    if(idSucc > 0)
                        laCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    laCommande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    // The sales amount uses the same discounted, cent-rounded formula as the
                    // invoice total. The cost is qte * (cout + provision_transport); for example,
                    // 2 * (4.00 + 0.25) gives 8.50. Missing category or ledger values become '' or
                    // 0.
                    laCommande.CommandText = "select ifnull(c.code, '') Code, f.numero Num, ifnull(p.numero, ''), ifnull(stck.numero, 0), t.idsuccursale, ifnull(gl.vente, ''), " +
                        "cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)), " +
                        "ifnull(gl.achat, ''), cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10,2)), " +
                        "ifnull(c.descriptionfr, ''), ifnull(c.descriptionan, '') " +
                        "from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction ";
                    // The same branch condition is needed again in the second SELECT of the UNION
                    // below, and both reuse @idSucc.
                    if(idSucc > 0)
                        laCommande.CommandText += "and t.idsuccursale = @idSucc ";
                    // The inner join on transactions_detail limits this first part to invoices
                    // that have detail lines. Flat-rate lines come only from the second part.
                    laCommande.CommandText += "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture " +
                        "left join produit as p on p.id = dtl.idproduit " +
                        "left join stock as stck on stck.id = dtl.idstock " +
                        "left join categories as c on c.idcategories = p.categorieproduit " +
                        "left join grandlivre as gl on gl.groupeacomba = c.categorie_acomba " +
                        "where f.numero_acomba is null and date(f.date) <= date(@date) " +
                        "union all select '' Code, f.numero Num, tf.description, 0, t.idsuccursale, if (tf.type = 0, glMat.vente, glIns.vente), tf.prix, if (tf.type = 0, glMat.achat, glIns.achat), tf.cout, '', '' from transactions_facture as f join transactions as t on t.idtransactions = f.idtransaction ";
                    if(idSucc > 0)
                        laCommande.CommandText += "and t.idsuccursale = @idSucc ";
                    // Flat-rate lines of type 0 take the accounts named by mat_forfaitaire_compte,
                    // and other types take those named by ins_forfaitaire_compte, both read from
                    // parametre number 1. These are inner joins, so the flat-rate rows appear only
                    // when both accounts exist in grandlivre. Flat-rate rows have an empty Code
                    // and sort among the other empty codes.
                    laCommande.CommandText += "join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture " +
                        "join grandlivre as glMat on glMat.groupeacomba = (select p.mat_forfaitaire_compte from parametre as p where numero = 1) " +
                        "join grandlivre as glIns on glIns.groupeacomba = (select p.ins_forfaitaire_compte from parametre as p where numero = 1) " + 
                        "where f.numero_acomba is null and date(f.date) <= date(@date) order by ifnull(Code, ''), Num;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    List<Transaction.TransfertAcombaX> lstFactures = new List<Transaction.TransfertAcombaX>();
                    while (dataReader.Read())
                    {
                        // Column 3 is read as Int32 and receives 0 for flat-rate rows and for
                        // lines without stock. All other text columns are defaulted to '' in the
                        // SQL.
                        lstFactures.Add(new Transaction.TransfertAcombaX(dataReader.GetString(0), dataReader.GetString(1), dataReader.GetString(2), dataReader.GetInt32(3),
                            dataReader.GetInt32(4), dataReader.GetString(5), dataReader.GetDecimal(6), dataReader.GetString(7), dataReader.GetDecimal(8), dataReader.GetString(9), dataReader.GetString(10)));
                    }
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return lstFactures;
                }
            }
        }
    }
}
