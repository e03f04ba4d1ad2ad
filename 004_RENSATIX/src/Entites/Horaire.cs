/*
 * Loads rows of horaire and horaire_categorie into Entites.Horaire objects. The optional database
 * and address arguments are passed straight to Connexion. Each method opens its own connection,
 * maps columns by position from a select *, closes the connection and returns. The category lists
 * also fill DescriptionMobile in the language chosen by the caller.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Horaire
        {
            public Horaire()
            {

            }

            public List<Entites.Horaire.HoraireCategorie> GetLstCategoriesHoraire(bool estanglais, string database = null, string address = null)
            {
                using (var con = new Connexion(database, address))
                {
                    var cmd = con.MySqlCommande;                  

                    cmd.CommandText = "select * from horaire_categorie";
                    con.MySqlCommande.Connection.Open();

                    var lecteur = cmd.ExecuteReader();
                    var lst = new List<Entites.Horaire.HoraireCategorie>();
                    while (lecteur.Read())
                    {
                        // Columns are read by position from select *, so the table must keep an
                        // integer, three text columns and a boolean in that order. A NULL in any
                        // of these five makes the matching Get call throw.
                        Entites.Horaire.HoraireCategorie item = new Entites.Horaire.HoraireCategorie(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2),
                            lecteur.GetString(3), lecteur.GetBoolean(4));
                        // DescriptionMobile takes the English text when estanglais is true and the
                        // French text otherwise, so callers can read a single field whatever the
                        // language.
                        item.DescriptionMobile = estanglais ? item.DescriptionAn : item.DescriptionFr;
                        lst.Add(item);
                    }

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            public List<Entites.Horaire.HoraireCategorie> GetLstCategoriesHoraireActif(bool estanglais, string database = null, string address = null)
            {
                using (var con = new Connexion(database, address))
                {
                    var cmd = con.MySqlCommande;

                    // Same mapping as GetLstCategoriesHoraire, restricted to rows with actif = 1.
                    cmd.CommandText = "select * from horaire_categorie where actif = 1";
                    con.MySqlCommande.Connection.Open();

                    var lecteur = cmd.ExecuteReader();
                    var lst = new List<Entites.Horaire.HoraireCategorie>();
                    while (lecteur.Read())
                    {
                        Entites.Horaire.HoraireCategorie item = new Entites.Horaire.HoraireCategorie(lecteur.GetInt32(0), lecteur.GetString(1), lecteur.GetString(2),
                            lecteur.GetString(3), lecteur.GetBoolean(4));
                        item.DescriptionMobile = estanglais ? item.DescriptionAn : item.DescriptionFr;
                        lst.Add(item);
                    }

                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }


            public Entites.Horaire GetHoraireParId(int idhoraire, string database = null, string address = null)
            {
                using (var con = new Connexion(database, address))
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@idhoraire", MySqlDbType.Int32).Value = idhoraire;

                    cmd.CommandText = "select * from horaire where idhoraire = @idhoraire";
                    con.MySqlCommande.Connection.Open();


                    var lecteur = cmd.ExecuteReader();
                    Entites.Horaire item = null;
                    if (lecteur.Read())
                    {
                        // Columns 4, 7 and 8 may be NULL, so the constructor gets null or empty
                        // placeholders for them and they are filled below only when present.
                        // Columns 5 and 6 are read as Int16 and cast to the TypeHoraire and
                        // DispositionMateriel enums.
                        item = new Entites.Horaire(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3),
                            null, (Entites.Horaire.TypeHoraire) lecteur.GetInt16(5), (Entites.Horaire.DispositionMateriel) lecteur.GetInt16(6),
                            null, string.Empty, lecteur.GetInt32(9));
                        if (!lecteur.IsDBNull(4)) item.IdTransaction = lecteur.GetInt32(4);
                        if (!lecteur.IsDBNull(7)) item.IdCategorieHoraire = lecteur.GetInt32(7);
                        if (!lecteur.IsDBNull(8)) item.Lieu = lecteur.GetString(8);
                        
                    }
                
                    con.MySqlCommande.Connection.Close();
                    cmd.Parameters.Clear();
                    // Returns null when no horaire row has the given id.
                    return item;
                }
            }


        }
    }
}
