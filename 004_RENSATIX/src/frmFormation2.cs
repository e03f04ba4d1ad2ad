namespace RENSATIX
{
    // Fenêtre de formation ouverte par le menu : celle de frmFormation; les liens servent quand elle ne peut pas s'ouvrir.
    public class frmFormation2 : frmFormation
    {
        public static string GetLienFr => "http://www.rensatix.com/support";
        public static string GetLienAn => "http://www.rensatix.com/support";

        public frmFormation2() { Name = "frmFormation2"; }
    }
}
