/*
 * Tests a run's step-level actions: saving and deleting a step comment, attaching a document,
 * adding camera and gallery evidence, and changing a step's status. Files come from
 * AppSession.NewFile and are passed to the app with a file command once the chooser is shown.
 * Results are checked on screen and on the seeded run's data under a lock.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace XrayDroid.Tests
{
    public class StepTests
    {
        [Fact]
        public void StepCommentIsSavedAndRemovedAfterAsking()
        {
            using var app = AppSession.OpenRun();
            // The run's comment field stays under the step pager, so the step's field is the second.
            app.Do("tap TitleView", "type et_input 1 Typed both numbers", "tap btn_confirm");
            // Steps[0] on the server is the step opened by tapping TitleView.
            lock (app.Server.Data)
                Assert.Equal("Typed both numbers", app.SeededRun().Steps[0].Comment);
            // Holding only asks, so the comment must still be on the server until the dialog is
            // confirmed.
            app.Do("hold et_input 1");
            app.AssertShows("-- window", "button1");
            lock (app.Server.Data)
                Assert.Equal("Typed both numbers", app.SeededRun().Steps[0].Comment);
            app.Do("tap button1");
            app.AssertShows("et_input 1 (EditText) \"Add comment\"");
            lock (app.Server.Data)
                Assert.True(string.IsNullOrEmpty(app.SeededRun().Steps[0].Comment));
        }

        [Fact]
        public void StepEvidenceFromADocumentReachesTheServer()
        {
            // The file is made before the session opens, and only its name, taken with
            // Path.GetFileName, is compared on screen and on the server.
            var path = AppSession.NewFile("step-evidence-", "display: -2 + -3");
            using var app = AppSession.OpenRun();
            app.Do("tap TitleView", "tap yellow_add_element", "tap dialog_title_document");
            app.AssertShows("choose a file: document");
            app.Do("file " + path);
            app.AssertShows("(TextView) \"" + Path.GetFileName(path) + "\"");
            lock (app.Server.Data)
                Assert.Contains(app.SeededRun().Steps[0].Evidences, evidence => evidence.FileName == Path.GetFileName(path));
        }

        [Fact]
        public void StepStatusChangesFromTheRunsStepList()
        {
            using var app = AppSession.OpenRun();
            // Index 1 targets the second step's status, which is matched on the server as
            // Steps[1].
            app.Do("tap StatusView 1");
            app.AssertShows("Change step status");
            app.Do("tap " + app.Shown("nameView", "TODO"));
            app.AssertShows("StatusView 1 (TextView) \"TODO\"");
            lock (app.Server.Data)
                Assert.Equal("TODO", app.SeededRun().Steps[1].Status);
        }

        [Fact]
        public void CameraAndGalleryEvidenceReachTheServer()
        {
            var photo = AppSession.NewFile("camera-", "photo");
            var picture = AppSession.NewFile("gallery-", "picture");
            using var app = AppSession.OpenRun();
            // Camera and gallery evidence is added to the run itself, not to a step, so both names
            // are looked up in the run's Evidences.
            app.Do("tap recycle_views_title", "tap dialog_title_camera");
            app.AssertShows("choose a file: camera");
            app.Do("file " + photo, "tap recycle_views_title", "tap dialog_title_gallery");
            // The gallery choice is announced as a photo chooser.
            app.AssertShows("choose a file: photo");
            app.Do("file " + picture);
            app.AssertShows("\"" + Path.GetFileName(photo) + "\"", "\"" + Path.GetFileName(picture) + "\"");
            lock (app.Server.Data)
            {
                var names = app.SeededRun().Evidences.Select(evidence => evidence.FileName).ToList();
                Assert.Contains(Path.GetFileName(photo), names);
                Assert.Contains(Path.GetFileName(picture), names);
            }
        }
    }
}
