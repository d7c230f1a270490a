namespace valbetor.Model
{
    /// <summary>One address-book entry; IsDefaultAddress holds "是" (yes) or "否" (no).</summary>
    public class AddressInfo
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public string Prov { get; set; }
        public string City { get; set; }
        public string District { get; set; }
        public string DetailAddress { get; set; }
        public string Mobile { get; set; }
        public string Telephone { get; set; }
        public string IsDefaultAddress { get; set; }
    }

    /// <summary>A sender of the sender address book.</summary>
    public class SenderAddress : AddressInfo
    {
    }

    /// <summary>A recipient of the recipient (buyer) address book.</summary>
    public class ReceiverAddress : AddressInfo
    {
    }
}
