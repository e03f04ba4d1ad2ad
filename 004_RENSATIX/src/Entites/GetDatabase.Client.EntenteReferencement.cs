/*
 * Loads a client's referencing agreement lines (per product and per category) and the client tax
 * exemption rows, using a MySqlCommand the caller supplies and owns. Each method follows the same
 * sequence: add its parameters, set CommandText, read every row by column position into result
 * objects, dispose the reader, then clear the parameters. Disposing before returning frees the
 * connection for the next reader. Clearing lets the next method add its own parameters to the same
 * command.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using static RENSATIX.Comptabilite.Client.EntenteReferencement;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Client
        {
            /// <summary>
            /// Returns one EntenteProduit per agreement row for the client. Each row carries
            /// product and category descriptions, the retail price from the stock row with the
            /// highest id, the category code and a cost that depends on param.GestionCout.
            /// </summary>
            public List<EntenteProduit> GetLstProduitsPourEntenteReferencement(MySqlCommand commande, int idClient, Parametre param)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.Parameters.Add("@resQteDisp", MySqlDbType.Int16).Value = Convert.ToInt16(Categories.ModeReservation.reserveQteDisponible);
                // Values are read by index, so the mapping below assumes ent.* yields exactly four
                // columns (0 to 3). The product, category and price columns then land at 4 to 9,
                // the category code at 10, and the cost appended next at 11.
                commande.CommandText = @"select ent.*, p.numero, p.descriptionfr, p.descriptionan, c.descriptionfr, c.descriptionan, (select stck.prixdetail from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1), c.code ";
                // In average-cost mode, a product whose category's mode_reservation equals
                // reserveQteDisponible takes p.coutmoyen. Any other category takes the purchase
                // cost of its latest stock row. Outside that mode the latest stock cost is always
                // used.
                if (param.GestionCout == Parametre.GestionDuCout.prendreLeCoutMoyen)
                    commande.CommandText += " ,if(c.mode_reservation = @resQteDisp,p.coutmoyen,(select stck.CoutAchat from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1)) ";
                else
                    commande.CommandText += " ,(select stck.CoutAchat from stock as stck where stck.idproduit = ent.idproduit order by stck.id desc limit 1) ";
                commande.CommandText += " from client_s_entente_referencement_produit as ent join produit as p on p.id = ent.idproduit join categories as c on c.idcategories = p.categorieproduit where ent.idclient = @idClient order by p.numero;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<EntenteProduit> lstEntente = new List<EntenteProduit>();
                while (dr.Read())
                {
                    EntenteProduit ent = new EntenteProduit(dr.GetInt32(0), dr.GetInt32(1), dr.GetDecimal(2), dr.GetDecimal(3));
                    ent.Numero = dr.GetString(4);
                    ent.DescriptionFr = dr.GetString(5);
                    ent.DescriptionAn = dr.GetString(6);
                    ent.CategorieFr = dr.GetString(7);
                    ent.CategorieAn = dr.GetString(8);
                    // Column 9 is read as a double and then converted, so the retail price passes
                    // through floating point before becoming a decimal.
                    ent.PrixRegulier = Convert.ToDecimal(dr.GetDouble(9));
                    ent.CodeCategorie = dr.GetString(10);
                    ent.Cout = dr.GetDecimal(11);
                    lstEntente.Add(ent);
                    
                }
                // The reader must be closed before the shared command or its connection can
                // execute anything else.
                dr.Dispose();
                commande.Parameters.Clear();
                return lstEntente;
            }

            /// <summary>
            /// Returns the client's category agreement rows ordered by category code. The code is
            /// stored in Numero, and the first four ent.* columns feed the constructor as in the
            /// product method.
            /// </summary>
            public List<EntenteCategorie> GetLstCategoriesPourEntenteReferencement(MySqlCommand commande, int idClient)
            {
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                commande.CommandText = @"select ent.*, c.code, c.descriptionfr, c.descriptionan from client_s_entente_referencement_categorie as ent join categories as c on c.idcategories = ent.idcategorie where ent.idclient = @idClient order by c.code;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<EntenteCategorie> lstEntente = new List<EntenteCategorie>();
                while (dr.Read())
                {
                    EntenteCategorie ent = new EntenteCategorie(dr.GetInt32(0), dr.GetInt32(1), dr.GetDecimal(2), dr.GetDecimal(3));
                    ent.Numero = dr.GetString(4);
                    ent.DescriptionFr = dr.GetString(5);
                    ent.DescriptionAn = dr.GetString(6);
                    lstEntente.Add(ent);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstEntente;
            }

            /// <summary>
            /// Has no client filter, so it returns the exemptions of every client. Each tax's
            /// currency is formatted as "ISO code (symbol)". Clearing parameters here only removes
            /// whatever the caller left on the command.
            /// </summary>
            public List<Exemption> GetLstExemption(MySqlCommand commande)
            {
                commande.CommandText = @"select ex.idtaxe, ex.idclient, tx.abbreviation, tx.description, tx.taux, concat(d.iso_code, ' (', d.symbol, ')'), ex.numero_exemption from client_s_exemption as ex join taxe_s as tx on tx.idtaxe = ex.idtaxe join devise as d on d.iddevise = tx.iddevise;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Exemption> lstEx = new List<Exemption>();
                while (dr.Read())
                {
                    lstEx.Add(new Exemption(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetString(3), dr.GetDecimal(4), dr.GetString(5), dr.GetString(6)));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstEx;
            }
        
        }
    }
}
