namespace valbetor.Model
{
    public class CustomerConfig
    {
        public string CustomerCode { get; set; }
        public string ConfigData { get; set; }
    }
}
