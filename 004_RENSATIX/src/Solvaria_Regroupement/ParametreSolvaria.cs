using MySqlConnector;
using System;
using System.Net.NetworkInformation;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace RENSATIX.Solvaria_Regroupement
{
    /// <summary>
    /// One row of parametre_solvaria, identified by IdParametre.
    /// </summary>
    public class ParametreSolvaria
    {
        // Id d'identification
        public int IdParametre { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string CheminAcomba { get; set; }

        /// <summary>
        /// Id compte qui recevra le montant du commissionnaire à payer
        /// </summary>
        public int? IdCompteAPayer { get; set; }

        /// <summary>
        /// Id du compte de banque utilisé pour la placement de la facture et du écriture comptable
        /// </summary>
        public int? IdCompteBancaire { get; set; }

        /// <summary>
        /// Id du compte de compable des écriture de commission cumulé
        /// </summary>
        public int? IdCompteCommission { get; set; }

        /// <summary>
        /// Pourcentage de commission
        /// </summary>
        public decimal? PourcentageCommission { get; set; }

        /// <summary>
        /// The account ids and the commission percentage are left null here and must be set before
        /// Update to be saved.
        /// </summary>
        public ParametreSolvaria(int id, string user, string mdp, string acombaPath)
        {
            this.IdParametre = id;
            this.Username = user;
            this.Password = mdp;
            this.CheminAcomba = acombaPath;            
        }

        /// <summary>
        /// Zero or negative ids and percentage are cleared to null before saving. A comparison with
        /// a null nullable is false, so values already null stay null.
        /// </summary>
        public void Update()
        {
            //Valide si l'id est a 0
            if (IdCompteAPayer <= 0)
                IdCompteAPayer = null;
            if (IdCompteBancaire <= 0)
                IdCompteBancaire = null;
            if (IdCompteCommission <= 0)
                IdCompteCommission = null;
            if (PourcentageCommission <= 0)
                PourcentageCommission = null;

            using (Connexion cn = new Connexion(true))
            {
                MySqlCommand cmd = cn.MySqlCommande;
                cmd.Parameters.Add("@idparametre", MySqlDbType.Int32).Value = IdParametre;
                cmd.Parameters.Add("@user", MySqlDbType.String).Value = Username;
                cmd.Parameters.Add("@password", MySqlDbType.String).Value = Password;
                cmd.Parameters.Add("@acomba", MySqlDbType.String).Value = CheminAcomba;
                // The four nullable values were cleared above when not positive, so they reach the
                // database only when set and above zero.
                cmd.Parameters.Add("@idCmptAPayer", MySqlDbType.Int32).Value = IdCompteAPayer;
                cmd.Parameters.Add("@idCmptBancaire", MySqlDbType.Int32).Value = IdCompteBancaire;
                cmd.Parameters.Add("@idCmptCommission", MySqlDbType.Int32).Value = IdCompteCommission;
                cmd.Parameters.Add("@commission", MySqlDbType.Decimal).Value = PourcentageCommission;


                // Only the row whose idparametre_solvaria equals IdParametre is changed. If no row
                // matches, nothing is written and no error is raised.
                cmd.CommandText = "update parametre_solvaria set username = @user, password = @password, chemin_acomba = @acomba, idcompte_a_payer = @idCmptAPayer, idcompte_bancaire = @idCmptBancaire, idcompte_commission = @idCmptCommission, pourcentage_commission = @commission where idparametre_solvaria = @idparametre";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                // The parameters are cleared because the command comes from the connection object.
                // Without this, running it again would add duplicate names.
                cmd.Parameters.Clear();
            }
        }
    }
}
