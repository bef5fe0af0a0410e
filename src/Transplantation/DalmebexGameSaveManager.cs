/*
 * Loads the saved GameData from an XML file in the app's persistent data folder. It returns null
 * when the file is missing, when its text is null or empty, or when the deserialized object is not
 * a GameData.
 */
using Solrelia;
using Transplantation;
using UnityEngine;

namespace Transplantation
{
    public class DalmebexGameSaveManager : SingletonManagerBase<DalmebexGameSaveManager>
    {
        private XmlSaver xmlSaver;
        private string fileName = "teldanex_zzx_cjxyx.dat";

        protected override void Awake()
        {
            base.Awake();
            // The saver is created only in Awake, so LoadGameData called before this singleton has
            // awoken has no saver to use.
            this.xmlSaver = new XmlSaver();
        }

        public GameData LoadGameData()
        {
            // The path is the persistent data folder with a trailing '/', followed by the fixed
            // fileName.
            string filePatch = this.GetFilePatch() + this.fileName;
            if (!this.xmlSaver.hasFile(filePatch))
            {
                return null;
            }
            string text = this.xmlSaver.LoadXML(filePatch);
            if (text == null || text.Equals(string.Empty))
            {
                return null;
            }
            return this.xmlSaver.DeserializeObject(text, typeof(GameData)) as GameData;
        }

        private string GetFilePatch()
        {
            return Application.persistentDataPath + "/";
        }
    }
}
