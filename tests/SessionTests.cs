/*
 * Checks how an IManikin reports simulator state: its manikin type and supported responses, and
 * the session log and event view after events, composite events, comments and drugs are triggered.
 * It also covers per-event info lookups and user-defined variables shared between clients.
 * Handlers on SessionLogChanged, EventViewChanged and EventViewTimeChanged are asserted right
 * after the triggering call, so the tests expect them to have run by the time that call returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LordaLor;
using LordaLor.Scenario;
using LordaLor.SessionLog;
using Xunit;

namespace Tests
{
    public class SessionTests
    {
        [Fact]
        public void ManikinTypeComesFromTheSimulator()
        {
            IManikin manikin = Connected.Manikin();
            // The expected type is SimMan3G, and response support is checked against that model:
            // trismus is supported, umbilical pulses are not.
            Assert.Equal(ManikinNameEnum.SimMan3G, manikin.GetManikinType());
            Assert.True(manikin.IsResponseSupported(ResponseEnum.AirwayTrismus));
            Assert.False(manikin.IsResponseSupported(ResponseEnum.PulsesUmbilical));
        }

        [Fact]
        public void TriggeredEventReachesLogViewAndInfo()
        {
            IManikin manikin = Connected.Manikin();
            List<SessionLogEventArgs> logged = new List<SessionLogEventArgs>();
            manikin.SessionLogChanged += (sender, e) => logged.Add(e);
            int viewChanged = 0, viewTimeChanged = 0;
            manikin.EventViewChanged += () => viewChanged++;
            manikin.EventViewTimeChanged += () => viewTimeChanged++;

            manikin.TriggerEvent("Zalrevel.Event.Note", new[] { "hello" });

            // Single throws unless exactly one log change arrived carrying exactly one new item.
            LogElementType entry = logged.Single().NewItems.Single();
            Assert.False(logged[0].WasReloaded);
            Assert.Equal("Zalrevel.Event.Note", ((LordaLor.SessionLog.EventType)entry.LogItem.Item).EventId);
            // Each view event is expected to fire exactly once for a single triggered event.
            Assert.Equal(1, viewChanged);
            Assert.Equal(1, viewTimeChanged);
            IEventInfo info = manikin.GetEventInfoList(new[] { "Zalrevel.Event.Note" }).Single();
            Assert.Equal("Zalrevel.Event.Note", info.EventId);
            // Count is only required to be at least one, so earlier triggers of the same id in the
            // session do not break the test.
            Assert.True(info.Count >= 1);
            Assert.Equal(new[] { "hello" }, info.Values);
            Assert.Contains(manikin.GetAllKnownEventInfoList(), known => known.EventId == "Zalrevel.Event.Note");
            Assert.Contains(manikin.GetEventView().ViewItem, item => item.Item.Id == "Zalrevel.Event.Note");
        }

        [Fact]
        public void EventIdsTravelInTheirShortForm()
        {
            IManikin manikin = Connected.Manikin();
            manikin.TriggerEvent("Custom.Event", null);
            // Results come back in request order with the ids exactly as passed in. An id never
            // triggered still gets an entry, with Count 0 and empty Values.
            IEventInfo[] infos = manikin.GetEventInfoList(new[] { "Custom.Event", "Zalrevel.Event.Never" });
            Assert.Equal("Custom.Event", infos[0].EventId);
            Assert.Equal("Zalrevel.Event.Never", infos[1].EventId);
            Assert.Equal(0, infos[1].Count);
            Assert.Empty(infos[1].Values);
            // An empty request yields an empty array rather than null.
            Assert.Empty(manikin.GetEventInfoList(new string[0]));
        }

        [Fact]
        public void CompositeEventIsLoggedAsOneGroup()
        {
            IManikin manikin = Connected.Manikin();
            List<LogElementType> logged = new List<LogElementType>();
            manikin.SessionLogChanged += (sender, e) => logged.AddRange(e.NewItems);
            manikin.TriggerCompositeEvent("Zalrevel.Event.Composite.ABC", new[]
            {
                new KeyValuePair<string, string[]>("Zalrevel.Event.Airway.Intubated", new[] { "true" }),
                new KeyValuePair<string, string[]>("Zalrevel.Event.CPR.Compressions", new[] { "30" })
            });
            // The expected log order is a start marker carrying the composite id, then each child
            // event in the order given, then a closing EventType with the composite id again.
            Assert.Equal(new[] { "CompositeEventStartType:Zalrevel.Event.Composite.ABC", "EventType:Zalrevel.Event.Airway.Intubated", "EventType:Zalrevel.Event.CPR.Compressions", "EventType:Zalrevel.Event.Composite.ABC" },
                logged.Select(e => e.LogItem.Item.GetType().Name + ":" + (e.LogItem.Item is CompositeEventStartType ? ((CompositeEventStartType)e.LogItem.Item).EventId : ((LordaLor.SessionLog.EventType)e.LogItem.Item).EventId)).ToArray());
            // In the event view the group appears as a composite item rather than only as separate
            // child entries.
            Assert.Contains(manikin.GetEventView().ViewItem, item => item.Item is CompositeViewItemType);
        }

        [Fact]
        public void CommentsDrugsAndReloadShowInTheSessionLog()
        {
            IManikin manikin = Connected.Manikin();
            manikin.AddComment("Good compressions", CorrectnessEnum.CORRECT);
            // Last is used because the log may already hold comments from earlier calls.
            CommentType comment = manikin.SessionLog.Select(e => e.LogItem.Item).OfType<CommentType>().Last();
            Assert.Equal("Good compressions", comment.Message.Value);
            // The correctness value is stored as the comment's only argument, named
            // CorrectnessEnum, with the enum member name as its value.
            Assert.Equal("CorrectnessEnum=CORRECT", comment.Arguments.Single().Name + "=" + comment.Arguments.Single().Value);

            manikin.TriggerDrugEvent("Zalrevel.Event.Drug.Adrenaline", "Zalrevel.Route.IV", 0.01, "1 mg", 0);
            LordaLor.SessionLog.DrugEventType drug = manikin.SessionLog.Select(e => e.LogItem.Item).OfType<LordaLor.SessionLog.DrugEventType>().Last();
            Assert.Equal("1 mg", drug.DoseAndUnit);
            // The translated line uses the DoseAndUnit text "1 mg" rather than the numeric 0.01
            // dose, and the route id is shortened to IV.
            Assert.Equal("Drug adrenaline 1 mg IV, started", Translation.TranslateDrug(drug));
            // The event view holds the Scenario namespace's DrugEventType, a different type from
            // the SessionLog one read above.
            Assert.Contains(manikin.GetEventView().ViewItem, item => item.Item is LordaLor.Scenario.DrugEventType);

            List<SessionLogEventArgs> reloads = new List<SessionLogEventArgs>();
            // This handler is subscribed only now, so earlier triggers are not counted and the
            // single entry must come from the reload.
            manikin.SessionLogChanged += (sender, e) => reloads.Add(e);
            manikin.ReloadSessionLog();
            Assert.True(reloads.Single().WasReloaded);
            // A reload reports the whole current log as new items in one change, flagged with
            // WasReloaded.
            Assert.Equal(manikin.SessionLog.Count(), reloads[0].NewItems.Count());
            Assert.Contains(reloads[0].NewItems, e => e.LogItem.Item is CommentType);
        }

        [Fact]
        public void UserDefinedVariablesFollowTheServer()
        {
            IManikin manikin = Connected.Manikin();
            // ToArray takes a snapshot of the variables the server offers, and the checks below
            // expect Score, Dose, Intubated, Airway, Note and Elapsed with these values.
            IUserDefinedVariable[] variables = manikin.GetUserDefinedVariables().ToArray();
            Assert.Equal(3, ((IUserDefinedVariableInteger)variables.Single(v => v.Name == "Score")).Value);
            Assert.Equal(1.5, ((IUserDefinedVariableDouble)variables.Single(v => v.Name == "Dose")).Value);
            Assert.False(((IUserDefinedVariableBool)variables.Single(v => v.Name == "Intubated")).Value);
            Assert.Equal("OPEN", ((IUserDefinedVariableEnum)variables.Single(v => v.Name == "Airway")).Value);
            Assert.Equal("first;second", variables.Single(v => v.Name == "Note").StringValue);
            IUserDefinedVariableTimer timer = (IUserDefinedVariableTimer)variables.Single(v => v.Name == "Elapsed");
            Assert.True(timer.IsRunning);
            Assert.Equal(CountDirectionEnum.Up, timer.CountDirection);

            // A newly added variable is expected to be subscribed at once and to appear in the
            // list as a String variable.
            IUserDefinedVariableString added = manikin.AddUserDefinedVariable("v", "1");
            Assert.True(added.IsSubscribed);
            Assert.Contains(manikin.GetUserDefinedVariables(), v => v.Name == "v" && v.Type == UserDefinedVariableTypeEnum.String);
            List<string> changes = new List<string>();
            added.ValueChanged += (sender, e) => changes.Add(added.Value);
            added.Value = "a;b;c";
            Assert.Equal("a;b;c", added.Value);
            // A change made through a second manikin also raises ValueChanged here, after the
            // local set, giving both values in order.
            Tools.CreateManikin().AddUserDefinedVariable("v", "from another client");
            Assert.Equal(new[] { "a;b;c", "from another client" }, changes.ToArray());

            // The variable object from the earlier snapshot can still be written and its
            // subscription switched on and off.
            IUserDefinedVariableInteger score = (IUserDefinedVariableInteger)variables.Single(v => v.Name == "Score");
            score.Value = 4;
            Assert.Equal(4, score.Value);
            score.IsSubscribed = true;
            Assert.True(score.IsSubscribed);
            score.IsSubscribed = false;
            Assert.False(score.IsSubscribed);
        }
    }
}
