// Stand-in for the sign-in service's plug-in: only the namespace that the menu's using names; nothing in it is called.
namespace GooglePlayGames
{
}
