/*
 * Empty marker interface that IRepository requires of its type argument.
 */
namespace cash_supervisores.Interfaces
{
    public interface IEntity
    {
    }
}
