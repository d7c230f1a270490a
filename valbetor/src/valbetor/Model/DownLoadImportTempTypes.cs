namespace valbetor.Model
{
    /// <summary>A built-in import template: its ID (the key the import layer uses) and the name shown. Two are equal when their IDs are.</summary>
    public class DownLoadImportTempTypes
    {
        public string ID { get; set; }
        public string TypeName { get; set; }

        public DownLoadImportTempTypes()
        {
        }

        public DownLoadImportTempTypes(string id)
        {
            ID = id;
        }

        public override bool Equals(object obj)
        {
            return obj is DownLoadImportTempTypes other && other.ID == ID;
        }

        public override int GetHashCode()
        {
            return ID == null ? 0 : ID.GetHashCode();
        }
    }
}
