// Constructeur à deux arguments (note, usager, sans date) appelé par CRM/frmCompletionSuivi et CRM/frmCompletionLead.
namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class Note
        {
            public partial class Rappel
            {
                public Rappel(int idnoteRp, int idusagerRp) : this(idnoteRp, idusagerRp, null) { }
            }
        }
    }
}
