/*
 * Event argument that carries one AlberoGenerico<ClassificazioneGenerale> tree. The constructor
 * sets the tree, and its public property stays writable afterwards.
 */
using SymeNix.FENLEVEL.Melvetra.CommonComponents.SharedEntities.Complicanze;
using System;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.MyStarConnectMelvetra
{
    public class ClassificazioneAlberataCommandEventArgs : EventArgs
    {

        public AlberoGenerico<ClassificazioneGenerale> ClassificazioneAlberata { get; set; }


        public ClassificazioneAlberataCommandEventArgs(AlberoGenerico<ClassificazioneGenerale> ClassificazioneAlberata)
        {
            this.ClassificazioneAlberata = ClassificazioneAlberata;
        }

    }
}
