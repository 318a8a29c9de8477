/*
 * Collects the results of one test class into a suite report. The constructor stamps the name and
 * start time, TestStarted counts a test, and TestComplete records each result, tallies it by state
 * and updates the elapsed time. AllTestsPassed reads the tallies. TestSuiteReport and
 * TestCaseReport only hold data.
 */
using System;
using System.Collections.Generic;

namespace PlayFab.UUnit {
    public class UUnitTestReport {
        /// <summary>
        /// readonly fixes the reference, but callers can still change the report's fields.
        /// </summary>
        public readonly TestSuiteReport InternalReport = new TestSuiteReport();

        public UUnitTestReport(string classname) {
            InternalReport.name = classname;
            InternalReport.timestamp = DateTime.UtcNow;
        }

        public void TestStarted() {
            InternalReport.tests++;
        }

        /// <summary>
        /// Call TestStarted before each TestComplete, because the pass check compares the started
        /// count with the finished tallies.
        /// </summary>
        public void TestComplete(string testName, UUnitFinishState finishState, long stopwatchMs, string message, string stacktrace) {
            var report = new TestCaseReport {
                message = message,
                classname = InternalReport.name,
                failureText = finishState.ToString(),
                finishState = finishState,
                name = testName,
                stacktrace = stacktrace,
                time = TimeSpan.FromMilliseconds(stopwatchMs)
            };

            if (InternalReport.testResults == null)
                InternalReport.testResults = new List<TestCaseReport>();
            InternalReport.testResults.Add(report);

            // A state outside these three still enters the list but changes no tally.
            switch (finishState) {
                case UUnitFinishState.PASSED:
                    InternalReport.passed++;
                    break;
                case UUnitFinishState.FAILED:
                    InternalReport.failures++;
                    break;
                case UUnitFinishState.SKIPPED:
                    InternalReport.skipped++;
                    break;
            }
            // Elapsed time runs from construction to the latest completion.
            InternalReport.time = DateTime.UtcNow - InternalReport.timestamp;
        }

        public bool AllTestsPassed() {
            // For example, 3 started with 2 passed and 1 skipped gives true. Zero tests, or a
            // started test with no result, gives false.
            return InternalReport.tests > 0 && InternalReport.tests == (InternalReport.passed + InternalReport.skipped) && InternalReport.failures == 0;
        }
    }

    public class TestSuiteReport {
        public List<TestCaseReport> testResults;
        public string name;
        public int tests;
        public int failures;
        public int errors;
        public int skipped;
        public TimeSpan time;
        public DateTime timestamp;
        public Dictionary<string, string> properties;

        public int passed;
    }

    public class TestCaseReport {
        public string classname;
        public string name;
        public TimeSpan time;
        public string message;
        public string failureText;
        public UUnitFinishState finishState;
        public string stacktrace;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class UUnitTestAttribute : Attribute {
    }

}
