using UnityEngine;

namespace peldador.Utils.LayerSystem
{
    /// <summary>
    /// A sound a button plays when pressed; subclasses play the alias through their audio system.
    /// </summary>
    public abstract class AbstractSoundEffect : MonoBehaviour
    {
        [SerializeField]
        private string _alias;

        /// <summary>
        /// Plays the sound named by the alias.
        /// </summary>
        public void Play()
        {
            PlayEffect(_alias);
        }

        /// <summary>
        /// Plays the sound of the alias.
        /// </summary>
        protected abstract void PlayEffect(string alias);
    }
}
