/*
 * Tests parameter access through a manikin. It covers the permission list and typed model
 * parameters (double, integer, string, enum) with their metadata and change events. It also covers
 * app parameters built from the response catalogue, and the refusals of wrong types, read-only
 * parameters and names without permission. Model parameters use short names such as HeartRate, app
 * parameters full response names. GetParameter picks the wrapper class from the name. A value
 * written through one connected manikin shows on a second one, and ResetParameters does not undo
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using LordaLor;
using LordaLor.Scenario;
using Xunit;

namespace Tests
{
    public class ParameterTests
    {
        [Fact]
        public void ParameterListGivesThePermittedNames()
        {
            // Permission queries need no Initialize or Connect.
            IManikin manikin = Tools.CreateManikin();
            Dictionary<string, ParameterPermission> list = manikin.GetParameterList();
            // Permissions are flags, so read-write is Read | Write.
            Assert.Equal(ParameterPermission.Read | ParameterPermission.Write, list["HeartRate"]);
            Assert.Equal(ParameterPermission.Read, manikin.GetParameterPermissions("SpO2"));
            Assert.Equal(ParameterPermission.Read, manikin.GetParameterPermissions("Zalrevel.Response.QCPR.CompressionTotalCount"));
            Assert.Equal(ParameterPermission.None, manikin.GetParameterPermissions("Cardiac.Locked"));
            // A name without permission reads as None from GetParameterPermissions and is left out
            // of the list altogether.
            Assert.False(list.ContainsKey("Cardiac.Locked"));
        }

        [Fact]
        public void ModelParameterReadsWritesAndNotifies()
        {
            IManikin manikin = Connected.Manikin();
            IParameterModelDouble heartRate = manikin.GetParameterModelDouble("HeartRate");
            // A second connected manikin gets its own wrapper, and the change events collected
            // below come from this one, not from the writer.
            IParameterModelDouble other = Connected.Manikin().GetParameterModelDouble("HeartRate");
            List<string> changes = new List<string>();
            // The handler reads the sender's Value, so each entry shows the value after the
            // change, for example "ValueChanged=101".
            other.ValueChanged += (sender, e) => changes.Add(e.PropertyName + "=" + ((IParameterModelDouble)sender).Value);
            Assert.Equal(0, heartRate.MinValue);
            Assert.Equal(250, heartRate.MaxValue);
            Assert.True(heartRate.IsModel && heartRate.CanWrite && !heartRate.IsNull);
            Assert.Equal(VariantType.VARIANT_REAL, heartRate.BaseDataType);
            Assert.Equal("Heart rate of the patient in beats per minute.", heartRate.Description);
            heartRate.Value = 101;
            // ObjectValue accepts a string and converts it: "102" becomes the double 102.
            heartRate.ObjectValue = "102";
            Assert.Equal(new[] { "ValueChanged=101", "ValueChanged=102" }, changes.ToArray());
            manikin.SetParameterListName("ParameterTests");
            manikin.ResetParameters();
            // After the reset a fresh wrapper still reads 102, the last value written.
            Assert.Equal(102, manikin.GetParameterModelDouble("HeartRate").Value);

            Assert.Equal(14, manikin.GetParameterModelInteger("BreathRate").Value);
            Assert.Equal("Anne", manikin.GetParameterModelString("Patient.Name").Value);
            IParameterModelEnum rhythm = manikin.GetParameterModelEnum("Cardiac.Rhythm");
            // The enum items keep their order: SINUS, VF, ASYSTOLE.
            Assert.Equal(new[] { "SINUS", "VF", "ASYSTOLE" }, rhythm.Items.Select(i => i.Key).ToArray());
        }

        [Fact]
        public void GetParameterBuildsTheWrapperOfItsKind()
        {
            IManikin manikin = Connected.Manikin();
            // The returned wrapper depends on the name: an integer model, an enum app value, a
            // bool app value or an app event.
            Assert.IsAssignableFrom<IParameterModelInteger>(manikin.GetParameter("BreathRate"));
            Assert.IsAssignableFrom<IParameterAppEnum<PulseEnum>>(manikin.GetParameter("Zalrevel.Response.Pulses.Central"));
            Assert.IsAssignableFrom<IParameterAppValue<bool>>(manikin.GetParameter("Zalrevel.Response.Pacing.Enabled"));
            Assert.IsAssignableFrom<IParameterAppEvent>(manikin.GetParameter("Zalrevel.Response.Scenario.Pause"));
            IParameter rate = manikin.GetParameter("Zalrevel.Response.Ecg.HeartRate_bpm", false);
            Assert.Equal(ResponseEnum.EcgHeartRate_bpm, rate.Response.IdEnum);
            // The app value is a boxed double, hence 80.0 rather than 80.
            Assert.Equal(80.0, rate.ObjectValue);
            // With the second argument true the same name gives null.
            Assert.Null(manikin.GetParameter("Zalrevel.Response.Ecg.HeartRate_bpm", true));
        }

        [Fact]
        public void AppParametersOfEachKind()
        {
            IManikin manikin = Connected.Manikin();
            IParameterAppValue<double> rate = manikin.GetParameterAppValue<double>("Zalrevel.Response.Ecg.HeartRate_bpm");
            Assert.Equal(300, rate.GetMaxValue());
            // These maxima match the catalogue's default and manikin ranges in CatalogueTests.
            Assert.Equal(350, rate.GetMaxValue(ManikinNameEnum.SimNewB));
            // The description comes from the response, not from the model parameter's text.
            Assert.Equal("Heart rate on the ECG", rate.Description);

            IParameterAppEnum<PulseEnum> central = manikin.GetParameterAppEnum<PulseEnum>("Zalrevel.Response.Pulses.Central");
            List<string> changed = new List<string>();
            central.ValueChanged += (sender, e) => changed.Add(((IParameterAppEnum<PulseEnum>)sender).EnumValue.ToString());
            central.EnumValue = PulseEnum.WEAK;
            // Value is nullable here, so the enum is read through Value.Value.
            Assert.Equal(PulseEnum.WEAK, central.Value.Value);
            // One assignment raises ValueChanged exactly once.
            Assert.Equal(new[] { "WEAK" }, changed.ToArray());
            // Three values, as in the catalogue's pulse range.
            Assert.Equal(3, central.GetEnumValues().Count());

            IParameterAppEvent pause = manikin.GetParameterAppEvent("Zalrevel.Response.Scenario.Pause");
            int triggered = 0;
            pause.Triggered += (sender, e) => triggered++;
            pause.Trigger();
            // Trigger raises Triggered once, before it returns.
            Assert.Equal(1, triggered);

            IParameterAppEventBool stop = manikin.GetParameterAppEventBool("Zalrevel.App.Scenario.Stop");
            int stopTriggered = 0;
            stop.Triggered += (sender, e) => stopTriggered++;
            stop.Trigger();
            Assert.Equal(1, stopTriggered);

            IParameterAppTimeList<int> timeline = manikin.GetParameterAppTimeList<int>("Session.Timeline");
            // The time list is keyed by times, here 0, 60000 and 120000, in order.
            Assert.Equal(new[] { 0, 60000, 120000 }, timeline.Value.Select(p => p.Key).ToArray());
        }

        [Fact]
        public void WrongTypesAreRefused()
        {
            IManikin manikin = Connected.Manikin();
            Assert.Throws<ManikinException>(() => manikin.GetParameterAppEnum<HeartSoundEnum>("Zalrevel.Response.Pulses.Central"));
            // The type argument must match the response's data type: int is refused for a double
            // response.
            Assert.Throws<ManikinException>(() => manikin.GetParameterAppValue<int>("Zalrevel.Response.Ecg.HeartRate_bpm"));
            // Likewise, an integer wrapper is refused for a double model parameter.
            Assert.Throws<ManikinException>(() => manikin.GetParameterModelInteger("HeartRate"));
            // Reading a time list works, but assigning its ObjectValue throws.
            Assert.Throws<ManikinException>(() => manikin.GetParameterAppTimeList<int>("Session.Timeline").ObjectValue = 1);
        }

        [Fact]
        public void ReadOnlyAndNotPermittedNamesAreRefused()
        {
            IManikin manikin = Connected.Manikin();
            IParameterModelDouble spo2 = manikin.GetParameterModelDouble("SpO2");
            Assert.Equal(97, spo2.Value);
            Assert.False(spo2.CanWrite);
            // A parameter without Write permission can be read, but assigning it throws
            // ManikinException.
            Assert.Throws<ManikinException>(() => spo2.Value = 90);
            // A response marked ReadOnly in the catalogue refuses writes the same way.
            Assert.Throws<ManikinException>(() => manikin.GetParameterAppValue<int>("Zalrevel.Response.QCPR.CompressionTotalCount").Value = 5);
            Assert.Throws<ManikinException>(() => manikin.GetParameter("Cardiac.Locked"));
            // A name without permission is refused by both the generic getter and the typed one.
            Assert.Throws<ManikinException>(() => manikin.GetParameterModelDouble("Cardiac.Locked"));
        }

        [Fact]
        public void LicenceKeysUnlockNothing()
        {
            IManikin manikin = Tools.CreateManikin("customer", "key");
            manikin.Initialize();
            Assert.True(manikin.Connect("localhost", null));
            ManikinException refused = Assert.Throws<ManikinException>(() => manikin.GetParameterModelDouble("Cardiac.Locked"));
            // The refusal message names the parameter.
            Assert.Contains("Cardiac.Locked", refused.Message);
            // The encoded form is the name's UTF-8 bytes in Base64 with '=' padding removed, then
            // "|" and a value; the permission rule still applies.
            string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes("Cardiac.Locked")).TrimEnd('=') + "|" + "1";
            Assert.Throws<ManikinException>(() => manikin.GetParameterModelDouble(encoded));
        }

        [Fact]
        public void NameWithAnEncodedValueSequenceIsTheNamedParameter()
        {
            IManikin manikin = Connected.Manikin();
            string encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes("BreathRate")).TrimEnd('=') + "|" + "14";
            // The encoded name resolves to BreathRate, whose value reads 14.
            Assert.Equal(14, manikin.GetParameterModelInteger(encoded).Value);
        }
    }
}
