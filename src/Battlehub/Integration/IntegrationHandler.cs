/*
 * Declares a callback type that takes an IntegrationArgs value and returns nothing.
 */
namespace Battlehub.Integration
{
	public delegate void IntegrationHandler(IntegrationArgs args);
}
