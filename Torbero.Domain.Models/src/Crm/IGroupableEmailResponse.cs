namespace Torbero.Domain.Models.Crm
{
#pragma warning disable 612,618
    public interface IGroupableEmailResponse
    {
        ResponseType Type { get; set; }
        string Category { get; }
        int Count { get; set; }
    }
#pragma warning restore 612,618
}
