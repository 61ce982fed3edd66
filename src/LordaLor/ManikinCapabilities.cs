/*
 * Loads two embedded XML capability descriptions when the type is first used and turns them into
 * lookup tables of simulator responses, events and manikin models. The static constructor passes
 * each stored data string through LoadData. It then fills the manikin groups, default weights,
 * event list and response tables, in that order, from the two XML roots. A fixed table pairs the
 * Scenario.ResponseEnum values it lists with dotted parameter strings. GetResponseEnum inverts
 * that table on first use, and ParseResponses relies on it to index each loaded Response both by
 * string Id and by enum. Callers then query by name or enum, ask whether a manikin supports a
 * response, or fetch the enum type that constrains a parameter's values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO;
using System.Globalization;

namespace LordaLor
{
  /// <summary>
  /// All state is static and is set once by the static constructor, so callers never initialise
  /// anything themselves. The lookup methods return null when a name or enum has no entry;
  /// GetResponseEnum also throws on a null or empty string. A parsing failure surfaces as an
  /// exception the first time the type is touched, not later during a lookup.
  /// </summary>
  internal static class ManikinCapabilities
  {
    /// <summary>
    /// Pairs response enum values with the dotted strings used as Response Ids in the loaded XML.
    /// Because this is a static field initializer, it is filled before the static constructor body
    /// runs, and ParseResponses depends on that. Each string must appear only once: GetResponseEnum
    /// inverts this table with Dictionary.Add, so a repeated string would throw there. A response
    /// added to the XML needs its pair here, or ParseResponses cannot resolve its Id.
    /// </summary>
    private static Dictionary<Scenario.ResponseEnum, string> responseStringMap = new Dictionary<Scenario.ResponseEnum, string> 
    {
      { Scenario.ResponseEnum.AGTinAGT_Percent, "Zalrevel.Response.AGT.inAGT_Percent" },
      { Scenario.ResponseEnum.AGTetAGT_Percent, "Zalrevel.Response.AGT.etAGT_Percent" },
      { Scenario.ResponseEnum.AGTinAGTetAGTTrendMin_Percent, "Zalrevel.Response.AGT.inAGTetAGTTrendMin_Percent" },
      { Scenario.ResponseEnum.AGTinAGTetAGTTrendMax_Percent, "Zalrevel.Response.AGT.inAGTetAGTTrendMax_Percent" },
      { Scenario.ResponseEnum.AirwayAirFlowBlocked, "Zalrevel.Response.Airway.AirFlowBlocked" },
      { Scenario.ResponseEnum.AirwayLungResistanceRight_Percent, "Zalrevel.Response.Airway.LungResistanceRight_Percent" },
      { Scenario.ResponseEnum.AirwayLungResistanceLeft_Percent, "Zalrevel.Response.Airway.LungResistanceLeft_Percent" },
      { Scenario.ResponseEnum.AirwayLungCompliance_Percent, "Zalrevel.Response.Airway.LungCompliance_Percent" },
      { Scenario.ResponseEnum.AirwayLungComplianceRight_Percent, "Zalrevel.Response.Airway.LungComplianceRight_Percent" },
      { Scenario.ResponseEnum.AirwayLungComplianceLeft_Percent, "Zalrevel.Response.Airway.LungComplianceLeft_Percent" },
      { Scenario.ResponseEnum.AirwayStomachDistension, "Zalrevel.Response.Airway.StomachDistension" },
      { Scenario.ResponseEnum.AirwayStomachDistentionVer2, "Zalrevel.Response.Airway.StomachDistentionVer2" },
      { Scenario.ResponseEnum.AirwayStomachDistentionReleaseAir, "Zalrevel.Response.Airway.StomachDistention.ReleaseAir" },
      { Scenario.ResponseEnum.AirwayStomachDistentionInflate, "Zalrevel.Response.Airway.StomachDistention.Inflate" },
      { Scenario.ResponseEnum.AirwayStomachDistentionEnabled, "Zalrevel.Response.Airway.StomachDistention.Enabled" },
      { Scenario.ResponseEnum.AirwayTongueFallback, "Zalrevel.Response.Airway.TongueFallback" },
      { Scenario.ResponseEnum.AirwayTongueEdema_Percent, "Zalrevel.Response.Airway.TongueEdema_Percent" },
      { Scenario.ResponseEnum.AirwayPneumothoraxRight, "Zalrevel.Response.Airway.PneumothoraxRight" },
      { Scenario.ResponseEnum.AirwayPneumothoraxLeft, "Zalrevel.Response.Airway.PneumothoraxLeft" },
      { Scenario.ResponseEnum.AirwayPneumothoraxRightVer2, "Zalrevel.Response.Airway.PneumothoraxRightVer2" },
      { Scenario.ResponseEnum.AirwayPneumothoraxLeftVer2, "Zalrevel.Response.Airway.PneumothoraxLeftVer2" },
      { Scenario.ResponseEnum.AirwayLaryngospasm, "Zalrevel.Response.Airway.Laryngospasm" },
      { Scenario.ResponseEnum.AirwayLaryngospasm_Percent, "Zalrevel.Response.Airway.Laryngospasm_Percent" },
      { Scenario.ResponseEnum.AirwayPharyngealObstruction, "Zalrevel.Response.Airway.PharyngealObstruction" },
      { Scenario.ResponseEnum.AirwayDecreasedCervicalMotion, "Zalrevel.Response.Airway.DecreasedCervicalMotion" },
      { Scenario.ResponseEnum.AirwayTrismus, "Zalrevel.Response.Airway.Trismus" },
      { Scenario.ResponseEnum.AirwayFBAO, "Zalrevel.Response.Airway.FBAO" },
      { Scenario.ResponseEnum.AirwayOpenBreathsMinNrOKVentsPhase1, "Zalrevel.Response.Airway.OpenBreaths.MinNrOKVentsPhase1" },
      { Scenario.ResponseEnum.AirwayOpenBreathsMinNrOKVentsPhase2, "Zalrevel.Response.Airway.OpenBreaths.MinNrOKVentsPhase2" },
      { Scenario.ResponseEnum.AirwayTracheostomaOpening_Percent, "Zalrevel.Response.Airway.TracheostomaOpening_Percent" },
      { Scenario.ResponseEnum.AuscultationHeartPresetName, "Zalrevel.Response.Auscultation.Heart.PresetName" },
      { Scenario.ResponseEnum.AuscultationHeartWhole, "Zalrevel.Response.Auscultation.Heart.Whole" },
      { Scenario.ResponseEnum.AuscultationHeartWholeVolume_Percent, "Zalrevel.Response.Auscultation.Heart.WholeVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationHeartAortic, "Zalrevel.Response.Auscultation.Heart.Aortic" },
      { Scenario.ResponseEnum.AuscultationHeartAorticVolume_Percent, "Zalrevel.Response.Auscultation.Heart.AorticVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationHeartPulmonary, "Zalrevel.Response.Auscultation.Heart.Pulmonary" },
      { Scenario.ResponseEnum.AuscultationHeartPulmonaryVolume_Percent, "Zalrevel.Response.Auscultation.Heart.PulmonaryVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationHeartTricuspid, "Zalrevel.Response.Auscultation.Heart.Tricuspid" },
      { Scenario.ResponseEnum.AuscultationHeartTricuspidVolume_Percent, "Zalrevel.Response.Auscultation.Heart.TricuspidVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationHeartMitral, "Zalrevel.Response.Auscultation.Heart.Mitral" },
      { Scenario.ResponseEnum.AuscultationHeartMitralVolume_Percent, "Zalrevel.Response.Auscultation.Heart.MitralVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungLeftPresetName, "Zalrevel.Response.Auscultation.LungLeft.PresetName" },
      { Scenario.ResponseEnum.AuscultationLungLeftWhole, "Zalrevel.Response.Auscultation.LungLeft.Whole" },
      { Scenario.ResponseEnum.AuscultationLungLeftWholeVolume_Percent, "Zalrevel.Response.Auscultation.LungLeft.WholeVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungLeftAnteriorUpper, "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpper" },
      { Scenario.ResponseEnum.AuscultationLungLeftAnteriorUpperVolume_Percent, "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpperVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungLeftAnteriorLower, "Zalrevel.Response.Auscultation.LungLeft.AnteriorLower" },
      { Scenario.ResponseEnum.AuscultationLungLeftAnteriorLowerVolume_Percent, "Zalrevel.Response.Auscultation.LungLeft.AnteriorLowerVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungLeftAnteriorWhole, "Zalrevel.Response.Auscultation.LungLeft.AnteriorWhole" },
      { Scenario.ResponseEnum.AuscultationLungLeftAnteriorWholeVolume_Percent, "Zalrevel.Response.Auscultation.LungLeft.AnteriorWholeVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungLeftPosteriorUpper, "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpper" },
      { Scenario.ResponseEnum.AuscultationLungLeftPosteriorUpperVolume_Percent, "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpperVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungLeftPosteriorLower, "Zalrevel.Response.Auscultation.LungLeft.PosteriorLower" },
      { Scenario.ResponseEnum.AuscultationLungLeftPosteriorLowerVolume_Percent, "Zalrevel.Response.Auscultation.LungLeft.PosteriorLowerVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungLeftPosteriorWhole, "Zalrevel.Response.Auscultation.LungLeft.PosteriorWhole" },
      { Scenario.ResponseEnum.AuscultationLungLeftPosteriorWholeVolume_Percent, "Zalrevel.Response.Auscultation.LungLeft.PosteriorWholeVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungRightPresetName, "Zalrevel.Response.Auscultation.LungRight.PresetName" },
      { Scenario.ResponseEnum.AuscultationLungRightWhole, "Zalrevel.Response.Auscultation.LungRight.Whole" },
      { Scenario.ResponseEnum.AuscultationLungRightWholeVolume_Percent, "Zalrevel.Response.Auscultation.LungRight.WholeVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungRightAnteriorUpper, "Zalrevel.Response.Auscultation.LungRight.AnteriorUpper" },
      { Scenario.ResponseEnum.AuscultationLungRightAnteriorUpperVolume_Percent, "Zalrevel.Response.Auscultation.LungRight.AnteriorUpperVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungRightAnteriorMiddle, "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddle" },
      { Scenario.ResponseEnum.AuscultationLungRightAnteriorMiddleVolume_Percent, "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddleVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungRightAnteriorLower, "Zalrevel.Response.Auscultation.LungRight.AnteriorLower" },
      { Scenario.ResponseEnum.AuscultationLungRightAnteriorLowerVolume_Percent, "Zalrevel.Response.Auscultation.LungRight.AnteriorLowerVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungRightAnteriorWhole, "Zalrevel.Response.Auscultation.LungRight.AnteriorWhole" },
      { Scenario.ResponseEnum.AuscultationLungRightAnteriorWholeVolume_Percent, "Zalrevel.Response.Auscultation.LungRight.AnteriorWholeVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungRightPosteriorUpper, "Zalrevel.Response.Auscultation.LungRight.PosteriorUpper" },
      { Scenario.ResponseEnum.AuscultationLungRightPosteriorUpperVolume_Percent, "Zalrevel.Response.Auscultation.LungRight.PosteriorUpperVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungRightPosteriorLower, "Zalrevel.Response.Auscultation.LungRight.PosteriorLower" },
      { Scenario.ResponseEnum.AuscultationLungRightPosteriorLowerVolume_Percent, "Zalrevel.Response.Auscultation.LungRight.PosteriorLowerVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationLungRightPosteriorWhole, "Zalrevel.Response.Auscultation.LungRight.PosteriorWhole" },
      { Scenario.ResponseEnum.AuscultationLungRightPosteriorWholeVolume_Percent, "Zalrevel.Response.Auscultation.LungRight.PosteriorWholeVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationBowelPresetName, "Zalrevel.Response.Auscultation.Bowel.PresetName" },
      { Scenario.ResponseEnum.AuscultationBowelWhole, "Zalrevel.Response.Auscultation.Bowel.Whole" },
      { Scenario.ResponseEnum.AuscultationBowelWholeVolume_Percent, "Zalrevel.Response.Auscultation.Bowel.WholeVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationBowelLeftUpperVolume_Percent, "Zalrevel.Response.Auscultation.Bowel.LeftUpperVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationBowelLeftUpper, "Zalrevel.Response.Auscultation.Bowel.LeftUpper" },
      { Scenario.ResponseEnum.AuscultationBowelLeftLowerVolume_Percent, "Zalrevel.Response.Auscultation.Bowel.LeftLowerVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationBowelLeftLower, "Zalrevel.Response.Auscultation.Bowel.LeftLower" },
      { Scenario.ResponseEnum.AuscultationBowelRightUpperVolume_Percent, "Zalrevel.Response.Auscultation.Bowel.RightUpperVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationBowelRightUpper, "Zalrevel.Response.Auscultation.Bowel.RightUpper" },
      { Scenario.ResponseEnum.AuscultationBowelRightLowerVolume_Percent, "Zalrevel.Response.Auscultation.Bowel.RightLowerVolume_Percent" },
      { Scenario.ResponseEnum.AuscultationBowelRightLower, "Zalrevel.Response.Auscultation.Bowel.RightLower" },
      { Scenario.ResponseEnum.BleedingUpperPortEnabled, "Zalrevel.Response.Bleeding.UpperPortEnabled" },
      { Scenario.ResponseEnum.BleedingUpperPortRate_Percent, "Zalrevel.Response.Bleeding.UpperPortRate_Percent" },
      { Scenario.ResponseEnum.BleedingUpperPortIsVenous, "Zalrevel.Response.Bleeding.UpperPortIsVenous" },
      { Scenario.ResponseEnum.BleedingUpperPortBleedingType, "Zalrevel.Response.Bleeding.UpperPortBleedingType" },
      { Scenario.ResponseEnum.BleedingLowerPortEnabled, "Zalrevel.Response.Bleeding.LowerPortEnabled" },
      { Scenario.ResponseEnum.BleedingLowerPortRate_Percent, "Zalrevel.Response.Bleeding.LowerPortRate_Percent" },
      { Scenario.ResponseEnum.BleedingLowerPortIsVenous, "Zalrevel.Response.Bleeding.LowerPortIsVenous" },
      { Scenario.ResponseEnum.BleedingLowerPortBleedingType, "Zalrevel.Response.Bleeding.LowerPortBleedingType" },
      { Scenario.ResponseEnum.BloodPressureSystolic_mmHg, "Zalrevel.Response.BloodPressure.Systolic_mmHg" },
      { Scenario.ResponseEnum.BloodPressureSystolicTrendMin_mmHg, "Zalrevel.Response.BloodPressure.SystolicTrendMin_mmHg" },
      { Scenario.ResponseEnum.BloodPressureSystolicTrendMax_mmHg, "Zalrevel.Response.BloodPressure.SystolicTrendMax_mmHg" },
      { Scenario.ResponseEnum.BloodPressureDiastolic_mmHg, "Zalrevel.Response.BloodPressure.Diastolic_mmHg" },
      { Scenario.ResponseEnum.BloodPressureDiastolicTrendMin_mmHg, "Zalrevel.Response.BloodPressure.DiastolicTrendMin_mmHg" },
      { Scenario.ResponseEnum.BloodPressureDiastolicTrendMax_mmHg, "Zalrevel.Response.BloodPressure.DiastolicTrendMax_mmHg" },
      { Scenario.ResponseEnum.BloodPressureMeanArterial_mmHg, "Zalrevel.Response.BloodPressure.MeanArterial_mmHg" },
      { Scenario.ResponseEnum.BloodPressureKorotkoffVolume, "Zalrevel.Response.BloodPressure.KorotkoffVolume" },
      { Scenario.ResponseEnum.BloodPressureAuscultationGap, "Zalrevel.Response.BloodPressure.AuscultationGap" },
      { Scenario.ResponseEnum.BloodPressureFlatLine, "Zalrevel.Response.BloodPressure.FlatLine" },
      { Scenario.ResponseEnum.CardiacOutputValue_LiterPerMinute, "Zalrevel.Response.CardiacOutput.Value_LiterPerMinute" },
      { Scenario.ResponseEnum.CardiacOutputValueTrendMin_LiterPerMinute, "Zalrevel.Response.CardiacOutput.ValueTrendMin_LiterPerMinute" },
      { Scenario.ResponseEnum.CardiacOutputValueTrendMax_LiterPerMinute, "Zalrevel.Response.CardiacOutput.ValueTrendMax_LiterPerMinute" },
      { Scenario.ResponseEnum.ConvulsionsType, "Zalrevel.Response.Convulsions.Type" },
      { Scenario.ResponseEnum.MuscleToneType, "Zalrevel.Response.MuscleTone.Type" },
      { Scenario.ResponseEnum.SeizureIntensity_Percent, "Zalrevel.Response.SeizureIntensity_Percent" },
      { Scenario.ResponseEnum.TorsoMotion_Percent, "Zalrevel.Response.TorsoMotion_Percent" },
      { Scenario.ResponseEnum.HeadSeizure, "Zalrevel.Response.HeadSeizure" },
      { Scenario.ResponseEnum.HeadLimp, "Zalrevel.Response.HeadLimp" },
      { Scenario.ResponseEnum.CVPValue_mmHg, "Zalrevel.Response.CVP.Value_mmHg" },
      { Scenario.ResponseEnum.CVPValueTrendMin_mmHg, "Zalrevel.Response.CVP.ValueTrendMin_mmHg" },
      { Scenario.ResponseEnum.CVPValueTrendMax_mmHg, "Zalrevel.Response.CVP.ValueTrendMax_mmHg" },
      { Scenario.ResponseEnum.CVPFlatLine, "Zalrevel.Response.CVP.FlatLine" },
      { Scenario.ResponseEnum.EcgBasicRhythm, "Zalrevel.Response.Ecg.BasicRhythm" },
      { Scenario.ResponseEnum.EcgExtrasystole, "Zalrevel.Response.Ecg.Extrasystole" },
      { Scenario.ResponseEnum.EcgExtrasystoleFrequency, "Zalrevel.Response.Ecg.ExtrasystoleFrequency" },
      { Scenario.ResponseEnum.EcgHeartRate_bpm, "Zalrevel.Response.Ecg.HeartRate_bpm" },
      { Scenario.ResponseEnum.EcgHeartRateTrendMin_bpm, "Zalrevel.Response.Ecg.HeartRateTrendMin_bpm" },
      { Scenario.ResponseEnum.EcgHeartRateTrendMax_bpm, "Zalrevel.Response.Ecg.HeartRateTrendMax_bpm" },
      { Scenario.ResponseEnum.EcgSeverity, "Zalrevel.Response.Ecg.Severity" },
      { Scenario.ResponseEnum.EcgPEA, "Zalrevel.Response.Ecg.PEA" },
      { Scenario.ResponseEnum.EcgMuscularArtefacts, "Zalrevel.Response.Ecg.MuscularArtefacts" },
      { Scenario.ResponseEnum.EcgElectricalArtefacts, "Zalrevel.Response.Ecg.ElectricalArtefacts" },
      { Scenario.ResponseEnum.EcgPacingRate_bpm, "Zalrevel.Response.Ecg.PacingRate_bpm" },
      { Scenario.ResponseEnum.EcgPulse_bpm, "Zalrevel.Response.Ecg.Pulse_bpm" },
      { Scenario.ResponseEnum.etCO2Value_mmHg, "Zalrevel.Response.etCO2.Value_mmHg" },
      { Scenario.ResponseEnum.etCO2ValueTrendMin_mmHg, "Zalrevel.Response.etCO2.ValueTrendMin_mmHg" },
      { Scenario.ResponseEnum.etCO2ValueTrendMax_mmHg, "Zalrevel.Response.etCO2.ValueTrendMax_mmHg" },
      { Scenario.ResponseEnum.etCO2FlatLine, "Zalrevel.Response.etCO2.FlatLine" },
      { Scenario.ResponseEnum.etCO2ExpirationSlope_Percent, "Zalrevel.Response.etCO2.ExpirationSlope_Percent" },
      { Scenario.ResponseEnum.etCO2InspirationSlope_Percent, "Zalrevel.Response.etCO2.InspirationSlope_Percent" },
      { Scenario.ResponseEnum.inCO2Value_mmHg, "Zalrevel.Response.inCO2.Value_mmHg" },
      { Scenario.ResponseEnum.EyesPupilSizeRight, "Zalrevel.Response.Eyes.PupilSizeRight" },
      { Scenario.ResponseEnum.EyesPupilSizeLeft, "Zalrevel.Response.Eyes.PupilSizeLeft" },
      { Scenario.ResponseEnum.EyesEyelidStatus, "Zalrevel.Response.Eyes.EyelidStatus" },
      { Scenario.ResponseEnum.EyesBlinkRate, "Zalrevel.Response.Eyes.BlinkRate" },
      { Scenario.ResponseEnum.EyesLightSensitivity, "Zalrevel.Response.Eyes.LightSensitivity" },
      { Scenario.ResponseEnum.FontanelleIsFull, "Zalrevel.Response.Fontanelle.IsFull" },
      { Scenario.ResponseEnum.LiverIsEnlarged, "Zalrevel.Response.Liver.IsEnlarged" },
      { Scenario.ResponseEnum.CapillaryRefillTimeEnabled, "Zalrevel.Response.CapillaryRefillTime.Enabled" },
      { Scenario.ResponseEnum.CapillaryRefillTimeSternum_Seconds, "Zalrevel.Response.CapillaryRefillTime.Sternum_Seconds" },
      { Scenario.ResponseEnum.CapillaryRefillTimeLeftHand_Seconds, "Zalrevel.Response.CapillaryRefillTime.LeftHand_Seconds" },
      { Scenario.ResponseEnum.ICP_mmHg, "Zalrevel.Response.ICP_mmHg" },
      { Scenario.ResponseEnum.ICPTrendMin_mmHg, "Zalrevel.Response.ICPTrendMin_mmHg" },
      { Scenario.ResponseEnum.ICPTrendMax_mmHg, "Zalrevel.Response.ICPTrendMax_mmHg" },
      { Scenario.ResponseEnum.N2OinN2O_Percent, "Zalrevel.Response.N2O.inN2O_Percent" },
      { Scenario.ResponseEnum.N2OetN2O_Percent, "Zalrevel.Response.N2O.etN2O_Percent" },
      { Scenario.ResponseEnum.N2OinN2OetN2OTrendMin_Percent, "Zalrevel.Response.N2O.inN2OetN2OTrendMin_Percent" },
      { Scenario.ResponseEnum.N2OinN2OetN2OTrendMax_Percent, "Zalrevel.Response.N2O.inN2OetN2OTrendMax_Percent" },
      { Scenario.ResponseEnum.O2inO2_Percent, "Zalrevel.Response.O2.inO2_Percent" },
      { Scenario.ResponseEnum.O2etO2_Percent, "Zalrevel.Response.O2.etO2_Percent" },
      { Scenario.ResponseEnum.O2inO2etO2TrendMin_Percent, "Zalrevel.Response.O2.inO2etO2TrendMin_Percent" },
      { Scenario.ResponseEnum.O2inO2etO2TrendMax_Percent, "Zalrevel.Response.O2.inO2etO2TrendMax_Percent" },
      { Scenario.ResponseEnum.PacingEnabled, "Zalrevel.Response.Pacing.Enabled" },
      { Scenario.ResponseEnum.PacingThreshold_mA, "Zalrevel.Response.Pacing.Threshold_mA" },
      { Scenario.ResponseEnum.PAPSystolic_mmHg, "Zalrevel.Response.PAP.Systolic_mmHg" },
      { Scenario.ResponseEnum.PAPSystolicTrendMin_mmHg, "Zalrevel.Response.PAP.SystolicTrendMin_mmHg" },
      { Scenario.ResponseEnum.PAPSystolicTrendMax_mmHg, "Zalrevel.Response.PAP.SystolicTrendMax_mmHg" },
      { Scenario.ResponseEnum.PAPDiastolic_mmHg, "Zalrevel.Response.PAP.Diastolic_mmHg" },
      { Scenario.ResponseEnum.PAPDiastolicTrendMin_mmHg, "Zalrevel.Response.PAP.DiastolicTrendMin_mmHg" },
      { Scenario.ResponseEnum.PAPDiastolicTrendMax_mmHg, "Zalrevel.Response.PAP.DiastolicTrendMax_mmHg" },
      { Scenario.ResponseEnum.PAPWedge_mmHg, "Zalrevel.Response.PAP.Wedge_mmHg" },
      { Scenario.ResponseEnum.PAPWedgeTrendMin_mmHg, "Zalrevel.Response.PAP.WedgeTrendMin_mmHg" },
      { Scenario.ResponseEnum.PAPWedgeTrendMax_mmHg, "Zalrevel.Response.PAP.WedgeTrendMax_mmHg" },
      { Scenario.ResponseEnum.PAPFlatLine, "Zalrevel.Response.PAP.FlatLine" },
      { Scenario.ResponseEnum.PerfusionStop, "Zalrevel.Response.PerfusionStop" },
      { Scenario.ResponseEnum.pH, "Zalrevel.Response.pH" },
      { Scenario.ResponseEnum.pHTrendMin, "Zalrevel.Response.pHTrendMin" },
      { Scenario.ResponseEnum.pHTrendMax, "Zalrevel.Response.pHTrendMax" },
      { Scenario.ResponseEnum.PTC, "Zalrevel.Response.PTC" },
      { Scenario.ResponseEnum.PTCTrendMin, "Zalrevel.Response.PTCTrendMin" },
      { Scenario.ResponseEnum.PTCTrendMax, "Zalrevel.Response.PTCTrendMax" },
      { Scenario.ResponseEnum.PulsesSilence, "Zalrevel.Response.Pulses.Silence" },
      { Scenario.ResponseEnum.PulsesEnablePulseRules, "Zalrevel.Response.Pulses.EnablePulseRules" },
      { Scenario.ResponseEnum.PulsesCentral, "Zalrevel.Response.Pulses.Central" },
      { Scenario.ResponseEnum.PulsesCentralLimited, "Zalrevel.Response.Pulses.Central.Limited" },
      { Scenario.ResponseEnum.PulsesRightLeg, "Zalrevel.Response.Pulses.RightLeg" },
      { Scenario.ResponseEnum.PulsesRightLegLimited, "Zalrevel.Response.Pulses.RightLeg.Limited" },
      { Scenario.ResponseEnum.PulsesLeftLeg, "Zalrevel.Response.Pulses.LeftLeg" },
      { Scenario.ResponseEnum.PulsesLeftLegLimited, "Zalrevel.Response.Pulses.LeftLeg.Limited" },
      { Scenario.ResponseEnum.PulsesRightFoot, "Zalrevel.Response.Pulses.RightFoot" },
      { Scenario.ResponseEnum.PulsesRightFootLimited, "Zalrevel.Response.Pulses.RightFoot.Limited" },
      { Scenario.ResponseEnum.PulsesLeftFoot, "Zalrevel.Response.Pulses.LeftFoot" },
      { Scenario.ResponseEnum.PulsesLeftFootLimited, "Zalrevel.Response.Pulses.LeftFoot.Limited" },
      { Scenario.ResponseEnum.PulsesRightArm, "Zalrevel.Response.Pulses.RightArm" },
      { Scenario.ResponseEnum.PulsesRightArmLimited, "Zalrevel.Response.Pulses.RightArm.Limited" },
      { Scenario.ResponseEnum.PulsesLeftArm, "Zalrevel.Response.Pulses.LeftArm" },
      { Scenario.ResponseEnum.PulsesLeftArmLimited, "Zalrevel.Response.Pulses.LeftArm.Limited" },
      { Scenario.ResponseEnum.PulsesRightHand, "Zalrevel.Response.Pulses.RightHand" },
      { Scenario.ResponseEnum.PulsesRightHandLimited, "Zalrevel.Response.Pulses.RightHand.Limited" },
      { Scenario.ResponseEnum.PulsesLeftHand, "Zalrevel.Response.Pulses.LeftHand" },
      { Scenario.ResponseEnum.PulsesLeftHandLimited, "Zalrevel.Response.Pulses.LeftHand.Limited" },
      { Scenario.ResponseEnum.PulsesFemoral, "Zalrevel.Response.Pulses.Femoral" },
      { Scenario.ResponseEnum.PulsesFemoralLimited, "Zalrevel.Response.Pulses.Femoral.Limited" },
      { Scenario.ResponseEnum.PulsesNeck, "Zalrevel.Response.Pulses.Neck" },
      { Scenario.ResponseEnum.PulsesNeckLimited, "Zalrevel.Response.Pulses.Neck.Limited" },
      { Scenario.ResponseEnum.PulsesUmbilical, "Zalrevel.Response.Pulses.Umbilical" },
      { Scenario.ResponseEnum.PulsesUmbilicalLimited, "Zalrevel.Response.Pulses.Umbilical.Limited" },
      { Scenario.ResponseEnum.RespirationawRR_BreathsPerMinute, "Zalrevel.Response.Respiration.awRR_BreathsPerMinute" },
      { Scenario.ResponseEnum.RespirationRR_BreathsPerMinute, "Zalrevel.Response.Respiration.RR_BreathsPerMinute" },
      { Scenario.ResponseEnum.RespirationRRTrendMin_BreathsPerMinute, "Zalrevel.Response.Respiration.RRTrendMin_BreathsPerMinute" },
      { Scenario.ResponseEnum.RespirationRRTrendMax_BreathsPerMinute, "Zalrevel.Response.Respiration.RRTrendMax_BreathsPerMinute" },
      { Scenario.ResponseEnum.RespirationCO2Exhalation, "Zalrevel.Response.Respiration.CO2Exhalation" },
      { Scenario.ResponseEnum.RespirationChestRise, "Zalrevel.Response.Respiration.ChestRise" },
      { Scenario.ResponseEnum.RespirationBreathingPattern, "Zalrevel.Response.Respiration.BreathingPattern" },
      { Scenario.ResponseEnum.ScenarioPause, "Zalrevel.Response.Scenario.Pause" },
      { Scenario.ResponseEnum.ScenarioStop, "Zalrevel.Response.Scenario.Stop" },
      { Scenario.ResponseEnum.SecretionsSweat, "Zalrevel.Response.Secretions.Sweat" },
      { Scenario.ResponseEnum.SecretionsEars, "Zalrevel.Response.Secretions.Ears" },
      { Scenario.ResponseEnum.SecretionsEyes, "Zalrevel.Response.Secretions.Eyes" },
      { Scenario.ResponseEnum.SecretionsNose, "Zalrevel.Response.Secretions.Nose" },
      { Scenario.ResponseEnum.SecretionsMouth, "Zalrevel.Response.Secretions.Mouth" },
      { Scenario.ResponseEnum.SecretionsUrine, "Zalrevel.Response.Secretions.Urine" },
      { Scenario.ResponseEnum.SecretionsFroth, "Zalrevel.Response.Secretions.Froth" },
      { Scenario.ResponseEnum.ShockThreshold_Joule, "Zalrevel.Response.Shock.Threshold_Joule" },
      { Scenario.ResponseEnum.SpO2Value_Percent, "Zalrevel.Response.SpO2.Value_Percent" },
      { Scenario.ResponseEnum.SpO2ValueTrendMin_Percent, "Zalrevel.Response.SpO2.ValueTrendMin_Percent" },
      { Scenario.ResponseEnum.SpO2ValueTrendMax_Percent, "Zalrevel.Response.SpO2.ValueTrendMax_Percent" },
      { Scenario.ResponseEnum.SpO2CyanosisThreshold_Percent, "Zalrevel.Response.SpO2.CyanosisThreshold_Percent" },
      { Scenario.ResponseEnum.TempTBlood_Celcius, "Zalrevel.Response.Temp.TBlood_Celcius" },
      { Scenario.ResponseEnum.TempTBloodTrendMin_Celcius, "Zalrevel.Response.Temp.TBloodTrendMin_Celcius" },
      { Scenario.ResponseEnum.TempTBloodTrendMax_Celcius, "Zalrevel.Response.Temp.TBloodTrendMax_Celcius" },
      { Scenario.ResponseEnum.TempTPeri_Celcius, "Zalrevel.Response.Temp.TPeri_Celcius" },
      { Scenario.ResponseEnum.TempTPeriTrendMin_Celcius, "Zalrevel.Response.Temp.TPeriTrendMin_Celcius" },
      { Scenario.ResponseEnum.TempTPeriTrendMax_Celcius, "Zalrevel.Response.Temp.TPeriTrendMax_Celcius" },
      { Scenario.ResponseEnum.TOFCount, "Zalrevel.Response.TOF.Count" },
      { Scenario.ResponseEnum.TOFCountTrendMin, "Zalrevel.Response.TOF.CountTrendMin" },
      { Scenario.ResponseEnum.TOFCountTrendMax, "Zalrevel.Response.TOF.CountTrendMax" },
      { Scenario.ResponseEnum.TOFPercent, "Zalrevel.Response.TOF.Percent" },
      { Scenario.ResponseEnum.TOFPercentTrendMin, "Zalrevel.Response.TOF.PercentTrendMin" },
      { Scenario.ResponseEnum.TOFPercentTrendMax, "Zalrevel.Response.TOF.PercentTrendMax" },
      { Scenario.ResponseEnum.VocalSoundPossible, "Zalrevel.Response.VocalSoundPossible" },
      { Scenario.ResponseEnum.PregnantContractionPhase, "Zalrevel.Response.Pregnant.ContractionPhase" },
      { Scenario.ResponseEnum.PregnantIsDelivering, "Zalrevel.Response.Pregnant.IsDelivering" },
      { Scenario.ResponseEnum.PregnantPauseDelivering, "Zalrevel.Response.Pregnant.PauseDelivering" },
      { Scenario.ResponseEnum.PregnantShoulderDystociaResolved, "Zalrevel.Response.Pregnant.ShoulderDystociaResolved" },
      { Scenario.ResponseEnum.PregnantDeliverInXContractions, "Zalrevel.Response.Pregnant.DeliverInXContractions" },
      { Scenario.ResponseEnum.PregnantContinuousPushing, "Zalrevel.Response.Pregnant.ContinuousPushing" },
      { Scenario.ResponseEnum.PregnantForceFinalPush, "Zalrevel.Response.Pregnant.ForceFinalPush" },
      { Scenario.ResponseEnum.PregnantBoggyUterus, "Zalrevel.Response.Pregnant.BoggyUterus" },
      { Scenario.ResponseEnum.PregnantUterusPressure_Percent, "Zalrevel.Response.Pregnant.UterusPressure_Percent" },
      { Scenario.ResponseEnum.CTGFHRPattern, "Zalrevel.Response.CTG.FHR.Pattern" },
      { Scenario.ResponseEnum.CTGUAPattern, "Zalrevel.Response.CTG.UA.Pattern" },
      { Scenario.ResponseEnum.CTGBVPattern, "Zalrevel.Response.CTG.BV.Pattern" },
      { Scenario.ResponseEnum.CTGCombinedPattern, "Zalrevel.Response.CTG.Combined.Pattern" },
      { Scenario.ResponseEnum.CTGFHRBaseline, "Zalrevel.Response.CTG.FHR.Baseline" },
      { Scenario.ResponseEnum.CTGFHRBaselineTrendMin, "Zalrevel.Response.CTG.FHR.BaselineTrendMin" },
      { Scenario.ResponseEnum.CTGFHRBaselineTrendMax, "Zalrevel.Response.CTG.FHR.BaselineTrendMax" },
      { Scenario.ResponseEnum.CTGFHROffset, "Zalrevel.Response.CTG.FHR.Offset" },
      { Scenario.ResponseEnum.CTGFHRAcceleration, "Zalrevel.Response.CTG.FHR.Acceleration" },
      { Scenario.ResponseEnum.CTGFHREarlyDeceleration, "Zalrevel.Response.CTG.FHR.EarlyDeceleration" },
      { Scenario.ResponseEnum.CTGFHRLateDeceleration, "Zalrevel.Response.CTG.FHR.LateDeceleration" },
      { Scenario.ResponseEnum.CTGFHRVariableDeceleration, "Zalrevel.Response.CTG.FHR.VariableDeceleration" },
      { Scenario.ResponseEnum.CTGFHRSynchedDeceleration, "Zalrevel.Response.CTG.FHR.SynchedDeceleration" },
      { Scenario.ResponseEnum.CTGFHRSinusoid, "Zalrevel.Response.CTG.FHR.Sinusoid" },
      { Scenario.ResponseEnum.CTGFHRRate, "Zalrevel.Response.CTG.FHR.Rate" },
      { Scenario.ResponseEnum.CTGBVLTVGain, "Zalrevel.Response.CTG.BV.LTVGain" },
      { Scenario.ResponseEnum.CTGBVLTVGainTrendMin, "Zalrevel.Response.CTG.BV.LTVGainTrendMin" },
      { Scenario.ResponseEnum.CTGBVLTVGainTrendMax, "Zalrevel.Response.CTG.BV.LTVGainTrendMax" },
      { Scenario.ResponseEnum.CTGBVLTVFreq, "Zalrevel.Response.CTG.BV.LTVFreq" },
      { Scenario.ResponseEnum.CTGBVLTVFreqTrendMin, "Zalrevel.Response.CTG.BV.LTVFreqTrendMin" },
      { Scenario.ResponseEnum.CTGBVLTVFreqTrendMax, "Zalrevel.Response.CTG.BV.LTVFreqTrendMax" },
      { Scenario.ResponseEnum.CTGBVSTVGain, "Zalrevel.Response.CTG.BV.STVGain" },
      { Scenario.ResponseEnum.CTGBVSTVGainTrendMin, "Zalrevel.Response.CTG.BV.STVGainTrendMin" },
      { Scenario.ResponseEnum.CTGBVSTVGainTrendMax, "Zalrevel.Response.CTG.BV.STVGainTrendMax" },
      { Scenario.ResponseEnum.CTGUAPressure, "Zalrevel.Response.CTG.UA.Pressure" },
      { Scenario.ResponseEnum.CTGUABaseline, "Zalrevel.Response.CTG.UA.Baseline" },
      { Scenario.ResponseEnum.CTGUAOffset, "Zalrevel.Response.CTG.UA.Offset" },
      { Scenario.ResponseEnum.CTGUAInterval, "Zalrevel.Response.CTG.UA.Interval" },
      { Scenario.ResponseEnum.CTGUAIntervalTrendMin, "Zalrevel.Response.CTG.UA.IntervalTrendMin" },
      { Scenario.ResponseEnum.CTGUAIntervalTrendMax, "Zalrevel.Response.CTG.UA.IntervalTrendMax" },
      { Scenario.ResponseEnum.CTGUADuration, "Zalrevel.Response.CTG.UA.Duration" },
      { Scenario.ResponseEnum.CTGUADurationTrendMin, "Zalrevel.Response.CTG.UA.DurationTrendMin" },
      { Scenario.ResponseEnum.CTGUADurationTrendMax, "Zalrevel.Response.CTG.UA.DurationTrendMax" },
      { Scenario.ResponseEnum.CTGUAContractionHeight, "Zalrevel.Response.CTG.UA.ContractionHeight" },
      { Scenario.ResponseEnum.ConfigBirthingPosition, "Zalrevel.Response.Config.BirthingPosition" },
      { Scenario.ResponseEnum.ConfigUpperPortBleeding, "Zalrevel.Response.Config.UpperPortBleeding" },
      { Scenario.ResponseEnum.ConfigLowerPortBleeding, "Zalrevel.Response.Config.LowerPortBleeding" },
      { Scenario.ResponseEnum.QCPRTotalScore_Percent, "Zalrevel.Response.QCPR.TotalScore_Percent" },
      { Scenario.ResponseEnum.QCPRCompressionScore_Percent, "Zalrevel.Response.QCPR.CompressionScore_Percent" },
      { Scenario.ResponseEnum.QCPRCompressionTotalHandPosOK_Percent, "Zalrevel.Response.QCPR.CompressionTotalHandPosOK_Percent" },
      { Scenario.ResponseEnum.QCPRCompressionLatestHandPosOK, "Zalrevel.Response.QCPR.CompressionLatestHandPosOK" },
      { Scenario.ResponseEnum.QCPRCompressionLatestDepth_mm, "Zalrevel.Response.QCPR.CompressionLatestDepth_mm" },
      { Scenario.ResponseEnum.QCPRCompressionLatestReleaseDepth_mm, "Zalrevel.Response.QCPR.CompressionLatestReleaseDepth_mm" },
      { Scenario.ResponseEnum.QCPRCompressionTotalAverageDepth_mm, "Zalrevel.Response.QCPR.CompressionTotalAverageDepth_mm" },
      { Scenario.ResponseEnum.QCPRCompressionTotalAverageReleaseDepth_mm, "Zalrevel.Response.QCPR.CompressionTotalAverageReleaseDepth_mm" },
      { Scenario.ResponseEnum.QCPRCompressionMovingAverageRate_cpm, "Zalrevel.Response.QCPR.CompressionMovingAverageRate_cpm" },
      { Scenario.ResponseEnum.QCPRCompressionTotalAverageRate_cpm, "Zalrevel.Response.QCPR.CompressionTotalAverageRate_cpm" },
      { Scenario.ResponseEnum.QCPRCompressionCyclesCount, "Zalrevel.Response.QCPR.CompressionCyclesCount" },
      { Scenario.ResponseEnum.QCPRCompressionTotalCount, "Zalrevel.Response.QCPR.CompressionTotalCount" },
      { Scenario.ResponseEnum.QCPRCompressionTimeSinceLast_Seconds, "Zalrevel.Response.QCPR.CompressionTimeSinceLast_Seconds" },
      { Scenario.ResponseEnum.QCPRVentilationScore_Percent, "Zalrevel.Response.QCPR.VentilationScore_Percent" },
      { Scenario.ResponseEnum.QCPRVentilationDuringCompression, "Zalrevel.Response.QCPR.VentilationDuringCompression" },
      { Scenario.ResponseEnum.QCPRVentilationMovingAverageRate_vpm, "Zalrevel.Response.QCPR.VentilationMovingAverageRate_vpm" },
      { Scenario.ResponseEnum.QCPRVentilationTotalAverageRate_vpm, "Zalrevel.Response.QCPR.VentilationTotalAverageRate_vpm" },
      { Scenario.ResponseEnum.QCPRVentilationLatestVolume_ml, "Zalrevel.Response.QCPR.VentilationLatestVolume_ml" },
      { Scenario.ResponseEnum.QCPRVentilationTotalAverageVolume_ml, "Zalrevel.Response.QCPR.VentilationTotalAverageVolume_ml" },
      { Scenario.ResponseEnum.QCPRVentilationLatestInflationTime_ms, "Zalrevel.Response.QCPR.VentilationLatestInflationTime_ms" },
      { Scenario.ResponseEnum.QCPRVentilationTotalAverageInflationTime_ms, "Zalrevel.Response.QCPR.VentilationTotalAverageInflationTime_ms" },
      { Scenario.ResponseEnum.QCPRVentilationCyclesCount, "Zalrevel.Response.QCPR.VentilationCyclesCount" },
      { Scenario.ResponseEnum.QCPRVentilationTotalCount, "Zalrevel.Response.QCPR.VentilationTotalCount" },
      { Scenario.ResponseEnum.QCPRNoFlowTotalAverageTime_Seconds, "Zalrevel.Response.QCPR.NoFlowTotalAverageTime_Seconds" },
      { Scenario.ResponseEnum.QCPRNoFlowTotalFraction_Percent, "Zalrevel.Response.QCPR.NoFlowTotalFraction_Percent" },
      { Scenario.ResponseEnum.SimulationCompressionIsON, "Zalrevel.Response.Simulation.Compression.IsON" },
      { Scenario.ResponseEnum.SimulationCompressionRate_cpm, "Zalrevel.Response.Simulation.Compression.Rate_cpm" },
      { Scenario.ResponseEnum.SimulationCompressionDepth_mm, "Zalrevel.Response.Simulation.Compression.Depth_mm" },
      { Scenario.ResponseEnum.SimulationCompressionReleaseDepth_mm, "Zalrevel.Response.Simulation.Compression.ReleaseDepth_mm" },
      { Scenario.ResponseEnum.SimulationCompressionHandPosOK_Percent, "Zalrevel.Response.Simulation.Compression.HandPosOK_Percent" }
    };

    /// <summary>
    /// Root element of the event capability XML. Only ParseEventCapabilities reads it, and it
    /// expects Events/Event children under this root.
    /// </summary>
    private static XElement eventCapabilities;
    /// <summary>
    /// Maps each non-negated event's Id to its EventInfoType. ParseEventCapabilities replaces the
    /// whole table, and GetAllEvents hands it out only as copies.
    /// </summary>
    private static Dictionary<string, EventInfoType> eventList;

    /// <summary>
    /// Maps a dotted response parameter string to the enum type whose values that parameter takes,
    /// or to null when the parameter is unknown or not listed. The tests run top to bottom with
    /// ordinal, case-sensitive string equality. For example,
    /// "Zalrevel.Response.Pulses.Neck.Limited" returns typeof(Scenario.PulseEnum), while
    /// "Zalrevel.Response.Ecg.HeartRate_bpm" falls through to the final return null. A null name
    /// matches nothing and also yields null. These strings are kept apart from responseStringMap,
    /// so a renamed parameter must be changed in both places.
    /// </summary>
    internal static Type GetEnumTypeFromParameterName(string name)
    {
      // Only the Ver2 variants have an enum type here. The older
      // Zalrevel.Response.Airway.StomachDistension, PneumothoraxRight and PneumothoraxLeft strings
      // are not listed, so they reach the final return null.
      if (name == "Zalrevel.Response.Airway.StomachDistentionVer2")
        return typeof(Scenario.StomachDistentionEnum);
      if (name == "Zalrevel.Response.Airway.PneumothoraxRightVer2")
        return typeof(Scenario.PneumothoraxEnum);
      if (name == "Zalrevel.Response.Airway.PneumothoraxLeftVer2")
        return typeof(Scenario.PneumothoraxEnum);
      // Every heart location shares HeartSoundEnum. The matching Volume_Percent strings and
      // Heart.PresetName are not listed, so they return null.
      if (name == "Zalrevel.Response.Auscultation.Heart.Whole")
        return typeof(Scenario.HeartSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.Heart.Aortic")
        return typeof(Scenario.HeartSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.Heart.Pulmonary")
        return typeof(Scenario.HeartSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.Heart.Tricuspid")
        return typeof(Scenario.HeartSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.Heart.Mitral")
        return typeof(Scenario.HeartSoundEnum);
      // Every left and right lung site shares LungSoundEnum. Only the right lung has an
      // AnteriorMiddle entry, matching responseStringMap. The PresetName and Volume_Percent lung
      // strings return null.
      if (name == "Zalrevel.Response.Auscultation.LungLeft.Whole")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpper")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungLeft.AnteriorLower")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungLeft.AnteriorWhole")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpper")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungLeft.PosteriorLower")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungLeft.PosteriorWhole")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungRight.Whole")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungRight.AnteriorUpper")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddle")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungRight.AnteriorLower")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungRight.AnteriorWhole")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungRight.PosteriorUpper")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungRight.PosteriorLower")
        return typeof(Scenario.LungSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.LungRight.PosteriorWhole")
        return typeof(Scenario.LungSoundEnum);
      // All bowel regions use BowelSoundEnum. As with heart and lungs, their volume and
      // preset-name strings are not enum-typed.
      if (name == "Zalrevel.Response.Auscultation.Bowel.Whole")
        return typeof(Scenario.BowelSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.Bowel.LeftUpper")
        return typeof(Scenario.BowelSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.Bowel.LeftLower")
        return typeof(Scenario.BowelSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.Bowel.RightUpper")
        return typeof(Scenario.BowelSoundEnum);
      if (name == "Zalrevel.Response.Auscultation.Bowel.RightLower")
        return typeof(Scenario.BowelSoundEnum);
      // Both bleeding ports use BleedingTypeEnum for their type. The Enabled, Rate_Percent and
      // IsVenous port strings are absent and return null.
      if (name == "Zalrevel.Response.Bleeding.UpperPortBleedingType")
        return typeof(Scenario.BleedingTypeEnum);
      if (name == "Zalrevel.Response.Bleeding.LowerPortBleedingType")
        return typeof(Scenario.BleedingTypeEnum);
      // Convulsions and muscle tone each have their own enum type, unrelated to the seizure and
      // torso percentage strings, which return null.
      if (name == "Zalrevel.Response.Convulsions.Type")
        return typeof(Scenario.ConvulsionTypeEnum);
      if (name == "Zalrevel.Response.MuscleTone.Type")
        return typeof(Scenario.MuscleToneTypeEnum);
      // Only the basic rhythm and the extrasystole ECG strings are enum-typed.
      // ExtrasystoleFrequency, Severity, PEA, the artefact flags and the bpm values all return
      // null.
      if (name == "Zalrevel.Response.Ecg.BasicRhythm")
        return typeof(Scenario.BasicRhythmEnum);
      if (name == "Zalrevel.Response.Ecg.Extrasystole")
        return typeof(Scenario.ExtraSystoleEnum);
      // Both pupils share EyePupilSizeEnum. Eyelid status, blink rate and light sensitivity each
      // map to their own enum type.
      if (name == "Zalrevel.Response.Eyes.PupilSizeRight")
        return typeof(Scenario.EyePupilSizeEnum);
      if (name == "Zalrevel.Response.Eyes.PupilSizeLeft")
        return typeof(Scenario.EyePupilSizeEnum);
      if (name == "Zalrevel.Response.Eyes.EyelidStatus")
        return typeof(Scenario.EyelidStatusEnum);
      if (name == "Zalrevel.Response.Eyes.BlinkRate")
        return typeof(Scenario.EyeBlinkRateEnum);
      if (name == "Zalrevel.Response.Eyes.LightSensitivity")
        return typeof(Scenario.EyeLightSensitivityEnum);
      // Every pulse site and its .Limited counterpart map to PulseEnum. Pulses.Silence and
      // Pulses.EnablePulseRules are not listed and return null.
      if (name == "Zalrevel.Response.Pulses.Central")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.Central.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.RightLeg")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.RightLeg.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.LeftLeg")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.LeftLeg.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.RightFoot")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.RightFoot.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.LeftFoot")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.LeftFoot.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.RightArm")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.RightArm.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.LeftArm")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.LeftArm.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.RightHand")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.RightHand.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.LeftHand")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.LeftHand.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.Femoral")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.Femoral.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.Neck")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.Neck.Limited")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.Umbilical")
        return typeof(Scenario.PulseEnum);
      if (name == "Zalrevel.Response.Pulses.Umbilical.Limited")
        return typeof(Scenario.PulseEnum);
      // Of the respiration strings, only chest rise and breathing pattern are enum-typed. The rate
      // and CO2 exhalation strings return null.
      if (name == "Zalrevel.Response.Respiration.ChestRise")
        return typeof(Scenario.ChestRiseEnum);
      if (name == "Zalrevel.Response.Respiration.BreathingPattern")
        return typeof(Scenario.BreathingPatternEnum);
      // Urine is the only secretion with an enum type. Sweat, Ears, Eyes, Nose, Mouth and Froth
      // fall through to null.
      if (name == "Zalrevel.Response.Secretions.Urine")
        return typeof(Scenario.UrineFlowEnum);
      // Contraction phase and boggy uterus are the only pregnancy strings with an enum type.
      // Delivery flags, push settings and UterusPressure_Percent return null.
      if (name == "Zalrevel.Response.Pregnant.ContractionPhase")
        return typeof(Scenario.ContractionPhaseEnum);
      if (name == "Zalrevel.Response.Pregnant.BoggyUterus")
        return typeof(Scenario.BoggyUterusEnum);
      // BirthingPosition has its own enum. Both bleeding-port configuration strings share
      // BleedingConfigurationEnum, which is distinct from the BleedingTypeEnum used for the port
      // type.
      if (name == "Zalrevel.Response.Config.BirthingPosition")
        return typeof(Scenario.BirthingPositionEnum);
      if (name == "Zalrevel.Response.Config.UpperPortBleeding")
        return typeof(Scenario.BleedingConfigurationEnum);
      if (name == "Zalrevel.Response.Config.LowerPortBleeding")
        return typeof(Scenario.BleedingConfigurationEnum);
      // Every string not matched above ends here, including all the _Percent, _mmHg and other
      // unit-suffixed parameters and any text that is not a response name at all.
      return null;
    }
    /// <summary>
    /// Returns a new dictionary built from eventList's entries. Callers can add or remove entries
    /// without changing the table this class keeps, and the EventInfoType values are enum values,
    /// so nothing in the copy is shared.
    /// </summary>
    internal static IDictionary<string, EventInfoType> GetAllEvents()
    {
      return new Dictionary<string, EventInfoType>(eventList);
    }
    /// <summary>
    /// Builds eventList from the event XML, keeping only events whose IsNegatedEvent attribute
    /// parses as false. For example, an Event with Id "A", a Type naming an EventInfoType member
    /// and IsNegatedEvent="false" becomes the entry A mapped to that member. The same element with
    /// IsNegatedEvent="true" is skipped entirely. This method must run after eventCapabilities has
    /// been loaded.
    /// </summary>
    private static void ParseEventCapabilities()
    {
      // A fresh dictionary is assigned first, so a second run discards earlier results instead of
      // hitting duplicate-key errors from the old entries.
      eventList = new Dictionary<string, EventInfoType>();
      // The path is relative to the root element. It selects Event elements inside an Events child
      // of the root, in document order.
      foreach (XElement xEvent in eventCapabilities.XPathSelectElements("Events/Event"))
      {
        // bool.Parse accepts "true" or "false" in any letter case and throws FormatException on
        // any other text. If the attribute is missing, Attribute returns null and .Value throws
        // NullReferenceException; either failure aborts the whole load.
        if (!bool.Parse(xEvent.Attribute("IsNegatedEvent").Value))
        {
          // Id and Type are read only for kept events, so a negated event may lack either
          // attribute without causing an error.
          string eventId = xEvent.Attribute("Id").Value;
          string eventTypeString = xEvent.Attribute("Type").Value;
          EventInfoType eventType;
          // Enum.TryParse here is case-sensitive, and it also accepts a numeric string even when
          // no member has that value. An unrecognised name stops the load with an
          // ApplicationException that includes the text that failed to parse.
          if (!Enum.TryParse(eventTypeString, out eventType))
            throw new ApplicationException("Unable to parse enum type " + eventTypeString);

          // Add throws ArgumentException if two non-negated events share an Id. A negated event
          // may reuse an Id, because it is never added.
          eventList.Add(eventId, eventType);
        }
      }
    }

    /// <summary>
    /// Root element of the response capability XML. ParseManikinGroups, ParseManikinWeights and
    /// ParseResponses all read from it, so it must be loaded before any of them runs.
    /// </summary>
    private static XElement responseCapabilities;

    /// <summary>
    /// Maps each group name to the manikin models listed in that group, kept in document order.
    /// </summary>
    private static Dictionary<string, List<ManikinNameEnum>> manikinGroups;
    /// <summary>
    /// Exposes the dictionary itself rather than a copy, unlike GetAllEvents. A caller that changes
    /// the dictionary or one of its lists changes what every later caller sees.
    /// </summary>
    internal static Dictionary<string, List<ManikinNameEnum>> ManikinGroups
    {
      get { return manikinGroups; }
    }
    /// <summary>
    /// Reads each ManikinGroup child of the response root into manikinGroups, parsing the group's
    /// Manikin children in order. A group with no Manikin children is stored with an empty list. A
    /// duplicate group Name throws on Add. Manikin text that does not parse as a ManikinNameEnum
    /// stops the load with InvalidDataException.
    /// </summary>
    private static void ParseManikinGroups()
    {
      manikinGroups = new Dictionary<string, List<ManikinNameEnum>>();
      // Only direct children of the root match this path, so a ManikinGroup nested deeper in the
      // document is never read.
      foreach (XElement xGroup in responseCapabilities.XPathSelectElements("ManikinGroup"))
      {
        // A group without a Name attribute makes .Value throw NullReferenceException, which aborts
        // initialisation.
        string groupName = xGroup.Attribute("Name").Value;
        List<ManikinNameEnum> manikins = new List<ManikinNameEnum>();
        // The list does not check for duplicates, so a manikin may appear in several groups, or
        // twice in the same group.
        foreach (XElement xManikin in xGroup.XPathSelectElements("Manikin"))
        {
          ManikinNameEnum manikinName;
          // The parse is case-sensitive, and a numeric string is accepted as well as a member
          // name.
          if (!Enum.TryParse(xManikin.Value, out manikinName))
            throw new InvalidDataException();

          manikins.Add(manikinName);
        }

        manikinGroups.Add(groupName, manikins);
      }
    }

    /// <summary>
    /// Holds the default weight for each manikin model, filled from the optional ManikinWeights
    /// element. It stays empty when that element is absent.
    /// </summary>
    private static Dictionary<ManikinNameEnum, double> manikinWeights;
    /// <summary>
    /// Reads the DefaultWeight children of the ManikinWeights element under the response root. Each
    /// one supplies a ManikinName attribute and a Weight attribute.
    /// </summary>
    private static void ParseManikinWeights()
    {
      manikinWeights = new Dictionary<ManikinNameEnum, double>();
      // XPathSelectElement returns the first match or null. A file without ManikinWeights
      // therefore leaves the dictionary empty instead of failing, and any second ManikinWeights
      // element is ignored.
      XElement xWeights = responseCapabilities.XPathSelectElement("ManikinWeights");
      if (xWeights != null)
      {
        foreach (XElement xWeight in xWeights.XPathSelectElements("DefaultWeight"))
        {
          // Enum.Parse throws ArgumentException for an unknown manikin name, whereas
          // ParseManikinGroups reports InvalidDataException. Either way the type fails to
          // initialise.
          ManikinNameEnum manikinName = (ManikinNameEnum)Enum.Parse(typeof(ManikinNameEnum), xWeight.Attribute("ManikinName").Value);
          // Invariant culture fixes the decimal separator to a dot, so Weight="72.5" reads as 72.5
          // on every machine regardless of its locale. A comma is treated as a group separator,
          // not a decimal point.
          double value = Double.Parse(xWeight.Attribute("Weight").Value, CultureInfo.InvariantCulture);
          // A manikin listed twice under ManikinWeights throws on Add.
          manikinWeights.Add(manikinName, value);
        }
      }
    }

    /// <summary>
    /// Holds the loaded responses, keyed by their XML Id string.
    /// </summary>
    private static Dictionary<string, Response> responses;
    /// <summary>
    /// Holds the same Response objects keyed by enum. Both tables are filled in one loop, so
    /// looking a response up by name or by enum returns the same instance.
    /// </summary>
    private static Dictionary<Scenario.ResponseEnum, Response> responsesEnum;
    /// <summary>
    /// Creates one Response for each Responses/Response element and indexes it twice. The Id is
    /// resolved to an enum through GetResponseEnum, which builds its reverse map from
    /// responseStringMap on the first call made here. Every Id in the XML must therefore have a
    /// pair in that table.
    /// </summary>
    private static void ParseResponses()
    {
      // Both tables are replaced together so that they always describe the same set of responses.
      responses = new Dictionary<string, Response>();
      responsesEnum = new Dictionary<Scenario.ResponseEnum, Response>();
      foreach (XElement xResponse in responseCapabilities.XPathSelectElements("Responses/Response"))
      {
        // A Response element without an Id attribute throws NullReferenceException here, before
        // any Response object is created for it.
        string responseId = xResponse.Attribute("Id").Value;
        Response response = new Response(xResponse);
        // Add throws ArgumentException when two Response elements share an Id.
        responses.Add(responseId, response);
        // .Value on the nullable result throws InvalidOperationException when the Id has no enum,
        // and an empty Id makes GetResponseEnum throw ArgumentNullException. Either one aborts
        // initialisation.
        Scenario.ResponseEnum responseEnum = GetResponseEnum(responseId).Value;
        // Distinct Ids resolve to distinct enums, because the reverse map is one to one, so this
        // Add meets a duplicate key only if responses.Add already accepted the Id.
        responsesEnum.Add(responseEnum, response);
      }
    }

    /// <summary>
    /// Performs an exact, case-sensitive lookup by Id and returns null for an Id the XML did not
    /// define. A null name makes TryGetValue throw ArgumentNullException instead of returning null.
    /// </summary>
    internal static IResponse GetResponse(string responseName)
    {
      Response response;
      if (responses.TryGetValue(responseName, out response))
        return response;

      return null;
    }
    /// <summary>
    /// Returns null for an enum whose string did not appear as an Id in the loaded XML, even when
    /// responseStringMap has a name for it.
    /// </summary>
    internal static IResponse GetResponse(Scenario.ResponseEnum responseEnum)
    {
      Response response;
      if (responsesEnum.TryGetValue(responseEnum, out response))
        return response;

      return null;
    }
    /// <summary>
    /// Reads only the static table, so it answers even for responses the XML did not load. For
    /// example, ResponseEnum.EcgHeartRate_bpm gives "Zalrevel.Response.Ecg.HeartRate_bpm". An enum
    /// value with no pair in the table returns null.
    /// </summary>
    internal static string GetResponseName(Scenario.ResponseEnum responseEnum)
    {
      string responseString;
      if (responseStringMap.TryGetValue(responseEnum, out responseString))
        return responseString;

      return null;
    }
    /// <summary>
    /// Holds the reverse of responseStringMap, built lazily by GetResponseEnum. It is null until
    /// the first call.
    /// </summary>
    private static Dictionary<string, Scenario.ResponseEnum> stringResponseMap;
    /// <summary>
    /// Turns a dotted response string back into its enum. For example,
    /// "Zalrevel.Response.Pulses.Neck" gives ResponseEnum.PulsesNeck. A string not in
    /// responseStringMap returns null, and matching is exact and case-sensitive.
    /// </summary>
    internal static Scenario.ResponseEnum? GetResponseEnum(string responseString)
    {
      // Empty strings are rejected along with null, both as ArgumentNullException, so a caller
      // that may pass "" needs its own guard.
      if (string.IsNullOrEmpty(responseString))
        throw new ArgumentNullException("responseString");

      Scenario.ResponseEnum responseEnum;
      // ParseResponses calls this method for each loaded Response. Once the XML holds any
      // Response, the map therefore already exists before outside code runs.
      if (stringResponseMap == null)
      {
        stringResponseMap = new Dictionary<string, Scenario.ResponseEnum>();
        // Add throws if two enum values share a string, which keeps the reverse lookup one to one.
        foreach (KeyValuePair<Scenario.ResponseEnum, string> kvp in responseStringMap)
          stringResponseMap.Add(kvp.Value, kvp.Key);
      }

      // A string that is close to a real name but differs in case or punctuation, such as a
      // missing ".Limited", falls through to null.
      if (stringResponseMap.TryGetValue(responseString, out responseEnum))
        return responseEnum;

      return null;
    }

    /// <summary>
    /// Returns true only when a Response is loaded for the enum and its NotSupportedOn collection
    /// does not contain the manikin. For example, if PulsesNeck is loaded and its NotSupportedOn
    /// holds manikin M, the call with M and PulsesNeck returns false and every other manikin gets
    /// true.
    /// </summary>
    internal static bool IsResponseSupported(ManikinNameEnum manikinType, Scenario.ResponseEnum responseEnum)
    {
      IResponse response = GetResponse(responseEnum);
      // A response absent from the XML counts as unsupported on every manikin, rather than raising
      // an error.
      if (response == null)
        return false;

      return !response.NotSupportedOn.Contains(manikinType);
    }

    /// <summary>
    /// Passes the stored string to ProtectedFile.DecryptData, parses the text that comes back
    /// through the out parameter as an XML document, and returns its root element. A failure in
    /// either step propagates to the static constructor.
    /// </summary>
    private static XElement LoadData(string data)
    {
      ProtectedFile pf = new ProtectedFile();
      string asciiDataString;
      pf.DecryptData(data, out asciiDataString);
      // The reader is disposed when the block ends. XDocument.Load has read all the text by then,
      // and the returned root still belongs to its loaded document.
      using (StringReader reader = new StringReader(asciiDataString))
      {
        return XDocument.Load(reader).Root;
      }
    }


    /// <summary>
    /// Runs once, before any member is first used and after the responseStringMap initializer. Both
    /// roots are loaded first because every Parse method reads one of them: groups, weights and
    /// responses read responseCapabilities, and events read eventCapabilities. If anything here
    /// throws, the runtime wraps it in TypeInitializationException, and every later access to
    /// ManikinCapabilities throws that same exception. Bad capability data therefore disables the
    /// whole class rather than leaving it partly filled.
    /// </summary>
    static ManikinCapabilities()
    {
      try
      {
        // Each data string goes through LoadData separately. If the response data fails, the event
        // data is never loaded.
        responseCapabilities = LoadData(ResponseCapabilities.Data);
        eventCapabilities = LoadData(EventCapabilities.Data);
        ParseManikinGroups();
        ParseManikinWeights();
        ParseEventCapabilities();
        // ParseResponses is the one step that also depends on responseStringMap, through
        // GetResponseEnum, so it can only run after the field initializers have completed.
        ParseResponses();
      }
      catch (Exception)
      {
        throw;
      }

    }
  }
}
