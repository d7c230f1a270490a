using valbetor.Model;

namespace valbetor.BLL.Biz
{
    /// <summary>The sender address book.</summary>
    public interface IAddressBookBiz
    {
        bool Insert(SenderAddress address);
        bool Update(SenderAddress address);
    }

    /// <summary>The recipient address book, kept to at most 1000 entries.</summary>
    public interface IBuyAddressBookBiz
    {
        bool Insert(ReceiverAddress address);
        bool Update(ReceiverAddress address);
        int GetCount();
        /// <summary>Deletes the oldest entries so that 999 of count remain.</summary>
        void DeleteInfo(int count);
        int FindCountByName(string userName);
    }
}
