/*
 * Name and login name of the user exposed by IDCTMRepository.ConnectedUser.
 */
namespace Adobe.FM.Documentum.Connector
{
  public interface IDCTMUser
  {
    string Name { get; }
    string LoginName { get; }
  }
}
