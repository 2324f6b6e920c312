/*
 * Debug panel with two buttons that write Unity crash reports to the log, one for the last report
 * and one for all stored reports, each logged as its time followed by its text. Listeners are
 * added on init and cleared on close.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
    public class DebugLoggingPanelController : DebugPanelController {

        [SerializeField] private Button _lastCrashReportButton;
        [SerializeField] private Button _crashReportsButton;

        public override void OnInit()
        {
            _lastCrashReportButton.onClick.AddListener(LogLastCrashReport);
            _crashReportsButton.onClick.AddListener(LogCrashReports);
        }

        public override void OnClose()
        {
            // Clearing on close keeps the next OnInit from adding a second handler to each button.
            _lastCrashReportButton.onClick.RemoveAllListeners();
            _crashReportsButton.onClick.RemoveAllListeners();
        }

        private void LogLastCrashReport() {
            var report = CrashReport.lastReport;
            // With no last report, only a warning is logged.
            if (report == null) {
                Debug.LogWarning("No report found");
                return;
            }

            LogReport(report);
        }

        private void LogCrashReports() {
            var reports = CrashReport.reports;
            // A null list and an empty list are treated the same way and log a warning.
            if (reports == null || reports.Length == 0) {
                Debug.LogWarning("No reports found");
                return;
            }
            foreach (var report in reports) {
                LogReport(report);
            }
        }

        private void LogReport(CrashReport report) {
            Debug.LogFormat("Crash report made in {0}", report.time);
            Debug.Log(report.text);
        }
    }
}
