/*
 * Writes rows of transactions_detail_procede_fabrication, each tying a fabrication process to a
 * transaction detail line with a cost, price, unit and optional text. Every database method runs
 * on a caller-supplied MySqlCommand whose connection the caller has opened, and clears its
 * parameters afterward so the command can be reused. Insert fills IdTransactionDetailProcede from
 * the generated key, and Update, UpdateOptionSupplementaire and Delete select the row by that id.
 * A blank OptionSupplementaire is stored as null. A production-status enum has a bilingual label
 * helper.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Detail
        {
            public partial class DetailProcedeFabrication
            {
                /// <summary>
                /// Must run before the other methods, which need IdTransactionDetailProcede.
                /// </summary>
                public void Insert(MySqlCommand commande)
                {
                    // Whitespace-only option text is stored as NULL instead of blank text.
                    if(string.IsNullOrWhiteSpace(OptionSupplementaire)) OptionSupplementaire = null;

                    commande.Parameters.Add("@idtransactiondetail", MySqlDbType.Int32).Value = IdTransactionDetail;
                    commande.Parameters.Add("@idprocedefabrication", MySqlDbType.Int32).Value = IdProcedeFabrication;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                    commande.Parameters.Add("@unitemesure", MySqlDbType.Int32).Value = IdUniteMesure;
                    commande.Parameters.Add("@option", MySqlDbType.String).Value = OptionSupplementaire;
                    // The statement names no columns, so the values follow the table's column
                    // order; null lets the key be generated.
                    commande.CommandText = "insert into transactions_detail_procede_fabrication values(null, @idtransactiondetail, @idprocedefabrication, @cout, @prix, @unitemesure, @option);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                    IdTransactionDetailProcede = (int)commande.LastInsertedId;
                    
                }

                /// <summary>
                /// The statement changes only cost, price, unit and option for the row with
                /// IdTransactionDetailProcede; the detail and process columns stay as they were.
                /// </summary>
                public void Update(MySqlCommand commande)
                {
                    if (string.IsNullOrWhiteSpace(OptionSupplementaire)) OptionSupplementaire = null;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTransactionDetailProcede;
                    commande.Parameters.Add("@idtransactiondetail", MySqlDbType.Int32).Value = IdTransactionDetail;
                    commande.Parameters.Add("@idprocedefabrication", MySqlDbType.Int32).Value = IdProcedeFabrication;
                    commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                    commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                    commande.Parameters.Add("@unitemesure", MySqlDbType.Int32).Value = IdUniteMesure;
                    commande.Parameters.Add("@option", MySqlDbType.String).Value = OptionSupplementaire;
                    commande.CommandText = "update transactions_detail_procede_fabrication set cout = @cout, prix = @prix, idunite_mesure = @unitemesure, option_supplementaire = @option where idtransactions_detail_procede = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                public void UpdateOptionSupplementaire(MySqlCommand commande)
                {
                    if(string.IsNullOrWhiteSpace(OptionSupplementaire)) OptionSupplementaire = null;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTransactionDetailProcede;
                    commande.Parameters.Add("@option", MySqlDbType.String).Value = OptionSupplementaire;
                    // Two statements in one command: the same option text is copied to the
                    // produit_fabrication_procede rows linked by this id, keeping both tables in
                    // step.
                    commande.CommandText = "update transactions_detail_procede_fabrication set option_supplementaire = @option where idtransactions_detail_procede = @id;" +
                                           "update produit_fabrication_procede set option_supplementaire = @option where idtransaction_detail_procede = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                /// <summary>
                /// Removes only this table's row; the linked produit_fabrication_procede rows are
                /// left alone.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTransactionDetailProcede;
                    commande.CommandText = "delete from transactions_detail_procede_fabrication where idtransactions_detail_procede = @id;";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }

                public enum StatutProduction
                {
                    enattente,
                    encours,
                    complete,
                }

                /// <summary>
                /// Returns the English label when isAnglais is true, otherwise the French one; any
                /// value outside the three members, such as (StatutProduction)5, gives an empty
                /// string.
                /// </summary>
                public static string GetStatutProductionToString(StatutProduction statut, bool isAnglais)
                {
                    switch (statut)
                    {
                        case StatutProduction.enattente:
                            return isAnglais ? "Pending" : "En attente";
                        case StatutProduction.encours:
                            return isAnglais ? "In progress" : "En cours";
                        case StatutProduction.complete:
                            return isAnglais ? "Finished" : "Complété";
                        default:
                            return string.Empty;
                    }
                }
            }

        }
    }
}
