/*
 * Payment method record that inserts, updates and deletes itself in the mode_paiement_s table. It
 * can also check whether any of six related tables still refers to its id. Each database method
 * opens its own Connexion, fills parameters from the current properties, runs one statement and
 * closes. Static helpers turn payment and card types into display labels, and map terminal card
 * names back to TypeDeCarte values.
 */
using MySqlConnector;
using System;
namespace RENSATIX.Comptabilite
{
    public class ModePaiement
    {
        /// <summary>
        /// Read-only after construction. Insert does not set it, so an object built for a new row
        /// keeps the id passed to the constructor.
        /// </summary>
        public int IdModePaiement { get; }
        public string Nom { get; set; }
        public Type TypeDePaiement { get; set; }
        public bool Actif { get; set; }
        public TypeDeCarte TypeCarte { get; set; }
        public decimal? ValeurDefaut { get; set; }


        /// <summary>
        /// Type and card type default to their first enum members, comptant and na.
        /// </summary>
        public ModePaiement(int idModePaiement, string nom = "", Type type = default, bool actif = true, TypeDeCarte typecarte = default, decimal? valeurdefaut = null)
        {
            IdModePaiement = idModePaiement;
            Nom = nom;
            TypeDePaiement = type;
            Actif = actif;
            TypeCarte = typecarte;
            ValeurDefaut = valeurdefaut;
        }

        public void Insert()
        {
            // A default value of zero is stored as NULL. The property itself is also set to null,
            // so the object reflects what was written.
            if(ValeurDefaut == decimal.Zero) { ValeurDefaut = null; }

            using (Connexion connection = new Connexion(true))
            {
                MySqlCommand command = connection.MySqlCommande;

                command.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                // Enums are stored as their integer positions, so the stored rows depend on the
                // member order of Type and TypeDeCarte.
                command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDePaiement;
                // Actif is written as 0 or 1.
                command.Parameters.Add("@actif", MySqlDbType.Int32).Value = Convert.ToInt16(Actif);
                command.Parameters.Add("@typecarte", MySqlDbType.Int16).Value = (int)TypeCarte;
                command.Parameters.Add("@valeurdefaut", MySqlDbType.Decimal).Value = ValeurDefaut;

                // Positional insert: values must match the table's column order. The first column
                // gets null so the database supplies the id.
                command.CommandText = "insert into mode_paiement_s values(null, @nom, @type, @actif,@typecarte,@valeurdefaut);";

                command.Connection.Open();

                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        public void Update()
        {
            // Same zero-to-NULL rule as Insert, so both paths store the same value.
            if (ValeurDefaut == decimal.Zero) { ValeurDefaut = null; }

            using (Connexion connection = new Connexion(true))
            {
                MySqlCommand command = connection.MySqlCommande;

                command.Parameters.Add("@idmd", MySqlDbType.Int32).Value = IdModePaiement;
                command.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                command.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDePaiement;
                command.Parameters.Add("@actif", MySqlDbType.Int32).Value = Convert.ToInt16(Actif);
                command.Parameters.Add("@typecarte", MySqlDbType.Int16).Value = (int)TypeCarte;
                command.Parameters.Add("@valeurdefaut", MySqlDbType.Decimal).Value = ValeurDefaut;

                // Rows are matched only by idmode_paiement, and every listed column is overwritten
                // with the current property values.
                command.CommandText = "update mode_paiement_s set nom = @nom, type = @type, actif = @actif, type_carte = @typecarte,valeur_defaut = @valeurdefaut where idmode_paiement = @idmd;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        public void Delete()
        {
            using (Connexion connection = new Connexion(true))
            {
                MySqlCommand command = connection.MySqlCommande;

                command.Parameters.Add("@idMp", MySqlDbType.Int32).Value = IdModePaiement;

                // Removes the row by id only; Delete does not call EstUtilise itself.
                command.CommandText = "delete from mode_paiement_s where idmode_paiement = @idMp;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        public bool EstUtilise()
        {
            using (Connexion connection = new Connexion(true))
            {
                MySqlCommand command = connection.MySqlCommande;

                command.Parameters.Add("@id", MySqlDbType.Int32).Value = IdModePaiement;

                // Combines lookups in samples, sample payments and settlements, suppliers,
                // supplier payments and transaction payments. Any returned row means the method is
                // still referenced.
                command.CommandText = "select idechantillons from echantillons where mode_paiement = @id union all select idechantillons from echantillons_paiement where idmode_paiement = @id union all select idmode_paiement from echantillons_reglement where idmode_paiement = @id union all select idfournisseur from fournisseur_s where idmode_paiement = @id union all select idmode_paiement from fournisseur_s_paiement where idmode_paiement = @id union all select idpaiement from transactions_paiement where idmode_paiement = @id limit 1;";

                command.Connection.Open();
                MySqlDataReader reader = command.ExecuteReader();
                // HasRows is read before the connection closes, because the reader depends on the
                // open connection.
                bool hasRows = reader.HasRows;
                command.Connection.Close();
                command.Parameters.Clear();
                return hasRows; 
            }
        }

        /// <summary>
        /// Labels follow Langue.IsAnglais(); "Web" is the same in both languages, and a value
        /// outside the enum gives an empty string.
        /// </summary>
        public static string TypePaiementToString(Type type)
        {
            switch (type)
            {
                case Type.carteCredit:
                    return Langue.IsAnglais() ? "Credit card" : "Carte de crédit";
                case Type.certificatCadeau:
                    return Langue.IsAnglais() ? "Gift Certificate" : "Certificat cadeau";
                case Type.cheque:
                    return Langue.IsAnglais() ? "Check" : "Chèque";
                case Type.comptant:
                    return Langue.IsAnglais() ? "Cash" : "Comptant";
                case Type.debitPreAutorise:
                    return Langue.IsAnglais() ? "Pre-authorized debit" : "Débit préautorisé";
                case Type.depotDirect:
                    return Langue.IsAnglais() ? "Direct deposit" : "Dépôt direct";
                case Type.paiementDirect:
                    return Langue.IsAnglais() ? "Direct payment" : "Paiement direct";
                case Type.web:
                    return "Web";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Labels are uppercase; amex gives "AMERICAN EXPRESS", which TypeCarteFromCardName does
        /// not recognise, so that value does not round-trip.
        /// </summary>
        public static string TypeCarteToString(TypeDeCarte type)
        {
            switch (type)
            {
                case TypeDeCarte.na:
                    return "N/A";
                case TypeDeCarte.visa:
                    return "VISA";
                case TypeDeCarte.mastercard:
                    return "MASTERCARD";
                case TypeDeCarte.amex:
                    return "AMERICAN EXPRESS";
                case TypeDeCarte.discover:
                    return "DISCOVER";
                case TypeDeCarte.dinersclub:
                    return "DINERSCLUB";
                case TypeDeCarte.jcb:
                    return "JCB";
                case TypeDeCarte.enroute:
                    return "ENROUTE";
                case TypeDeCarte.debit:
                    return "DEBIT";
                case TypeDeCarte.ebt:
                    return "EBT";
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Case-sensitive exact match. Any other text, including null, falls to default and gives
        /// na.
        /// </summary>
        public static TypeDeCarte TypeCarteFromCardName(string name)
        {
            switch (name)
            {
                case "VISA":
                    return TypeDeCarte.visa;
                case "MASTERCARD":
                    return TypeDeCarte.mastercard;
                case "AMEX":
                    return TypeDeCarte.amex;
                case "DISCOVER":
                    return TypeDeCarte.discover;
                case "DINERSCLUB":
                    return TypeDeCarte.dinersclub;
                case "JCB":
                    return TypeDeCarte.jcb;
                case "ENROUTE":
                    return TypeDeCarte.enroute;
                case "DEBIT":
                    return TypeDeCarte.debit;
                case "EBT":
                    return TypeDeCarte.ebt;
                default:
                    return TypeDeCarte.na;
            }
        }
        /// <summary>
        /// Maps terminal card labels. The four debit labels all give debit, while enroute and ebt
        /// have no label here, so they come back as na.
        /// </summary>
        public static TypeDeCarte TypeCarteFromCardNameVerifoneMonark(string name)
        {
            switch (name)
            {
                case "CREDIT/VISA":
                    return TypeDeCarte.visa;
                case "CREDIT/MASTERCARD":
                    return TypeDeCarte.mastercard;
                case "CREDIT/AMERICAN EXPRESS":
                    return TypeDeCarte.amex;
                case "CREDIT/DISCOVER":
                    return TypeDeCarte.discover;
                case "CREDIT/DINERS":
                    return TypeDeCarte.dinersclub;
                case "CREDIT/JCB":
                    return TypeDeCarte.jcb;
                case "VISA DEBIT":
                case "MASTERCARD DEBIT":
                case "DEBIT/SAVING":
                case "DEBIT/CHECKING":
                    return TypeDeCarte.debit;
                default:
                    return TypeDeCarte.na;
            }
        }
        /// <summary>
        /// Stored by position in mode_paiement_s.type, so inserting or reordering members changes
        /// the meaning of existing rows.
        /// </summary>
        public enum Type
        {
            comptant,
            cheque,
            paiementDirect,
            depotDirect,
            carteCredit,
            web,
            certificatCadeau,
            debitPreAutorise
        }
        /// <summary>
        /// na is value 0, so default(TypeDeCarte) and the constructor default both mean no card
        /// type.
        /// </summary>
        public enum TypeDeCarte
        {
            na,
            visa,
            mastercard,
            amex,
            discover,
            dinersclub,
            jcb,
            enroute,
            debit,
            ebt
        }
    }
}
