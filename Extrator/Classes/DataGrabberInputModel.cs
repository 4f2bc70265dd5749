/*
 * Carries the settings of one run: the usernames and start index for Start, and UserBusca,
 * Seguidores and TotalPerfil for StartList. The delay bounds are read as seconds.
 */
using System.Collections.Generic;

namespace Extrator.Classes
{
    public class DataGrabberInputModel
    {
        public bool SaveAll { get; set; }
        public int StartFrom { get; set; }
        public int Emails { get; set; }
        public int DelayMin { get; set; } = 1000;
        public int DelayMax { get; set; } = 1000;
        public string UserBusca { get; set; }
        public bool Seguidores { get; set; }
        public int TotalPerfil { get; set; }

        public List<string> UsersNames { get; set; } = new List<string>();
    }
}
