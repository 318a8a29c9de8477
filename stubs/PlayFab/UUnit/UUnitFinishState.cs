// Small replacement for PlayFab UUnit's test finish states: the ones UUnitTestReport names.
namespace PlayFab.UUnit
{
    public enum UUnitFinishState { PASSED, FAILED, SKIPPED }
}
