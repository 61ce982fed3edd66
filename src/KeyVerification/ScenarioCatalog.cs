/*
 * Builds a set of lookup tables over simulation responses and events once per process, then
 * answers lookups against them. The static constructor first fills responseNames, a fixed map from
 * each ResponseEnum value to a string from PropertyNames.Literals. It then turns two catalog
 * strings into XML roots through LoadDefinitions. From the response root it reads manikin groups,
 * per-manikin numbers and Response objects, and from the event root it reads event kinds.
 * LoadResponses converts each catalog key back to its enum through FindResponseEnum, so it depends
 * on responseNames already being filled. After construction the getters only read these static
 * dictionaries, while GetEnumTypeForName compares a key string against a fixed list and returns an
 * enum type or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using LordaLor;
using LordaLor.Scenario;

namespace KeyVerification
{
    // Used for parsing and simple definition retrieval.
    internal static class ScenarioCatalog
    {
        /// <summary>
        /// Runs once, before the first use of any member of the class. Its steps must stay in this
        /// order: responseNames is filled first because LoadResponses calls FindResponseEnum, which
        /// builds its reverse map from responseNames, and both XML roots are loaded before the
        /// loaders that read them. The runtime wraps any exception thrown here in a
        /// TypeInitializationException. Every later use of the class then fails the same way for
        /// the life of the application domain, so one bad catalog entry disables every lookup.
        /// </summary>
        static ScenarioCatalog()
        {
            // Fixed map from each listed ResponseEnum value to the string returned by the paired
            // PropertyNames.Literals method. FindResponseEnum inverts it, so every string here
            // must be distinct, or the reverse map's Add throws an ArgumentException during
            // construction. Every key found in the response catalog must appear here as a value,
            // or LoadResponses fails. Some of these strings, such as the one paired with
            // AirwayStomachDistentionVer2, are also the ones GetEnumTypeForName compares against.
            responseNames = new Dictionary<ResponseEnum, string>()
            {
                { ResponseEnum.AGTinAGT_Percent, PropertyNames.Literals.ax() },
                { ResponseEnum.AGTetAGT_Percent, PropertyNames.Literals.aY() },
                { ResponseEnum.AGTinAGTetAGTTrendMin_Percent, PropertyNames.Literals.ay() },
                { ResponseEnum.AGTinAGTetAGTTrendMax_Percent, PropertyNames.Literals.aZ() },
                { ResponseEnum.AirwayAirFlowBlocked, PropertyNames.Literals.az() },
                { ResponseEnum.AirwayLungResistanceRight_Percent, PropertyNames.Literals.BA() },
                { ResponseEnum.AirwayLungResistanceLeft_Percent, PropertyNames.Literals.Ba() },
                { ResponseEnum.AirwayLungCompliance_Percent, PropertyNames.Literals.BB() },
                { ResponseEnum.AirwayLungComplianceRight_Percent, PropertyNames.Literals.Bb() },
                { ResponseEnum.AirwayLungComplianceLeft_Percent, PropertyNames.Literals.BC() },
                { ResponseEnum.AirwayStomachDistension, PropertyNames.Literals.Bc() },
                { ResponseEnum.AirwayStomachDistentionVer2, PropertyNames.Literals.f() },
                { ResponseEnum.AirwayStomachDistentionReleaseAir, PropertyNames.Literals.BD() },
                { ResponseEnum.AirwayStomachDistentionInflate, PropertyNames.Literals.Bd() },
                { ResponseEnum.AirwayStomachDistentionEnabled, PropertyNames.Literals.BE() },
                { ResponseEnum.AirwayTongueFallback, PropertyNames.Literals.Be() },
                { ResponseEnum.AirwayTongueEdema_Percent, PropertyNames.Literals.BF() },
                { ResponseEnum.AirwayPneumothoraxRight, PropertyNames.Literals.Bf() },
                { ResponseEnum.AirwayPneumothoraxLeft, PropertyNames.Literals.BG() },
                { ResponseEnum.AirwayPneumothoraxRightVer2, PropertyNames.Literals.G() },
                { ResponseEnum.AirwayPneumothoraxLeftVer2, PropertyNames.Literals.g() },
                { ResponseEnum.AirwayLaryngospasm, PropertyNames.Literals.Bg() },
                { ResponseEnum.AirwayLaryngospasm_Percent, PropertyNames.Literals.BH() },
                { ResponseEnum.AirwayPharyngealObstruction, PropertyNames.Literals.Bh() },
                { ResponseEnum.AirwayDecreasedCervicalMotion, PropertyNames.Literals.BI() },
                { ResponseEnum.AirwayTrismus, PropertyNames.Literals.Bi() },
                { ResponseEnum.AirwayFBAO, PropertyNames.Literals.BJ() },
                { ResponseEnum.AirwayOpenBreathsMinNrOKVentsPhase1, PropertyNames.Literals.Bj() },
                { ResponseEnum.AirwayOpenBreathsMinNrOKVentsPhase2, PropertyNames.Literals.BK() },
                { ResponseEnum.AirwayTracheostomaOpening_Percent, PropertyNames.Literals.Bk() },
                { ResponseEnum.AuscultationHeartPresetName, PropertyNames.Literals.BL() },
                { ResponseEnum.AuscultationHeartWhole, PropertyNames.Literals.H() },
                { ResponseEnum.AuscultationHeartWholeVolume_Percent, PropertyNames.Literals.Bl() },
                { ResponseEnum.AuscultationHeartAortic, PropertyNames.Literals.h() },
                { ResponseEnum.AuscultationHeartAorticVolume_Percent, PropertyNames.Literals.BM() },
                { ResponseEnum.AuscultationHeartPulmonary, PropertyNames.Literals.I() },
                { ResponseEnum.AuscultationHeartPulmonaryVolume_Percent, PropertyNames.Literals.Bm() },
                { ResponseEnum.AuscultationHeartTricuspid, PropertyNames.Literals.i() },
                { ResponseEnum.AuscultationHeartTricuspidVolume_Percent, PropertyNames.Literals.BN() },
                { ResponseEnum.AuscultationHeartMitral, PropertyNames.Literals.J() },
                { ResponseEnum.AuscultationHeartMitralVolume_Percent, PropertyNames.Literals.Bn() },
                { ResponseEnum.AuscultationLungLeftPresetName, PropertyNames.Literals.BO() },
                { ResponseEnum.AuscultationLungLeftWhole, PropertyNames.Literals.j() },
                { ResponseEnum.AuscultationLungLeftWholeVolume_Percent, PropertyNames.Literals.Bo() },
                { ResponseEnum.AuscultationLungLeftAnteriorUpper, PropertyNames.Literals.K() },
                { ResponseEnum.AuscultationLungLeftAnteriorUpperVolume_Percent, PropertyNames.Literals.BP() },
                { ResponseEnum.AuscultationLungLeftAnteriorLower, PropertyNames.Literals.k() },
                { ResponseEnum.AuscultationLungLeftAnteriorLowerVolume_Percent, PropertyNames.Literals.Bp() },
                { ResponseEnum.AuscultationLungLeftAnteriorWhole, PropertyNames.Literals.L() },
                { ResponseEnum.AuscultationLungLeftAnteriorWholeVolume_Percent, PropertyNames.Literals.BQ() },
                { ResponseEnum.AuscultationLungLeftPosteriorUpper, PropertyNames.Literals.l() },
                { ResponseEnum.AuscultationLungLeftPosteriorUpperVolume_Percent, PropertyNames.Literals.Bq() },
                { ResponseEnum.AuscultationLungLeftPosteriorLower, PropertyNames.Literals.M() },
                { ResponseEnum.AuscultationLungLeftPosteriorLowerVolume_Percent, PropertyNames.Literals.BR() },
                { ResponseEnum.AuscultationLungLeftPosteriorWhole, PropertyNames.Literals.m() },
                { ResponseEnum.AuscultationLungLeftPosteriorWholeVolume_Percent, PropertyNames.Literals.Br() },
                { ResponseEnum.AuscultationLungRightPresetName, PropertyNames.Literals.BS() },
                { ResponseEnum.AuscultationLungRightWhole, PropertyNames.Literals.N() },
                { ResponseEnum.AuscultationLungRightWholeVolume_Percent, PropertyNames.Literals.Bs() },
                { ResponseEnum.AuscultationLungRightAnteriorUpper, PropertyNames.Literals.n() },
                { ResponseEnum.AuscultationLungRightAnteriorUpperVolume_Percent, PropertyNames.Literals.BT() },
                { ResponseEnum.AuscultationLungRightAnteriorMiddle, PropertyNames.Literals.O() },
                { ResponseEnum.AuscultationLungRightAnteriorMiddleVolume_Percent, PropertyNames.Literals.Bt() },
                { ResponseEnum.AuscultationLungRightAnteriorLower, PropertyNames.Literals.o() },
                { ResponseEnum.AuscultationLungRightAnteriorLowerVolume_Percent, PropertyNames.Literals.BU() },
                { ResponseEnum.AuscultationLungRightAnteriorWhole, PropertyNames.Literals.P() },
                { ResponseEnum.AuscultationLungRightAnteriorWholeVolume_Percent, PropertyNames.Literals.Bu() },
                { ResponseEnum.AuscultationLungRightPosteriorUpper, PropertyNames.Literals.p() },
                { ResponseEnum.AuscultationLungRightPosteriorUpperVolume_Percent, PropertyNames.Literals.BV() },
                { ResponseEnum.AuscultationLungRightPosteriorLower, PropertyNames.Literals.Q() },
                { ResponseEnum.AuscultationLungRightPosteriorLowerVolume_Percent, PropertyNames.Literals.Bv() },
                { ResponseEnum.AuscultationLungRightPosteriorWhole, PropertyNames.Literals.q() },
                { ResponseEnum.AuscultationLungRightPosteriorWholeVolume_Percent, PropertyNames.Literals.BW() },
                { ResponseEnum.AuscultationBowelPresetName, PropertyNames.Literals.Bw() },
                { ResponseEnum.AuscultationBowelWhole, PropertyNames.Literals.R() },
                { ResponseEnum.AuscultationBowelWholeVolume_Percent, PropertyNames.Literals.BX() },
                { ResponseEnum.AuscultationBowelLeftUpperVolume_Percent, PropertyNames.Literals.Bx() },
                { ResponseEnum.AuscultationBowelLeftUpper, PropertyNames.Literals.r() },
                { ResponseEnum.AuscultationBowelLeftLowerVolume_Percent, PropertyNames.Literals.BY() },
                { ResponseEnum.AuscultationBowelLeftLower, PropertyNames.Literals.S() },
                { ResponseEnum.AuscultationBowelRightUpperVolume_Percent, PropertyNames.Literals.By() },
                { ResponseEnum.AuscultationBowelRightUpper, PropertyNames.Literals.s() },
                { ResponseEnum.AuscultationBowelRightLowerVolume_Percent, PropertyNames.Literals.BZ() },
                { ResponseEnum.AuscultationBowelRightLower, PropertyNames.Literals.T() },
                { ResponseEnum.BleedingUpperPortEnabled, PropertyNames.Literals.Bz() },
                { ResponseEnum.BleedingUpperPortRate_Percent, PropertyNames.Literals.bA() },
                { ResponseEnum.BleedingUpperPortIsVenous, PropertyNames.Literals.ba() },
                { ResponseEnum.BleedingUpperPortBleedingType, PropertyNames.Literals.t() },
                { ResponseEnum.BleedingLowerPortEnabled, PropertyNames.Literals.bB() },
                { ResponseEnum.BleedingLowerPortRate_Percent, PropertyNames.Literals.bb() },
                { ResponseEnum.BleedingLowerPortIsVenous, PropertyNames.Literals.bC() },
                { ResponseEnum.BleedingLowerPortBleedingType, PropertyNames.Literals.U() },
                { ResponseEnum.BleedingUterusBleedingRate_mlPerMinute, PropertyNames.Literals.bc() },
                { ResponseEnum.BleedingAccumulatedBloodLoss_ml, PropertyNames.Literals.bD() },
                { ResponseEnum.BloodPressureSystolic_mmHg, PropertyNames.Literals.bd() },
                { ResponseEnum.BloodPressureSystolicTrendMin_mmHg, PropertyNames.Literals.bE() },
                { ResponseEnum.BloodPressureSystolicTrendMax_mmHg, PropertyNames.Literals.be() },
                { ResponseEnum.BloodPressureDiastolic_mmHg, PropertyNames.Literals.bF() },
                { ResponseEnum.BloodPressureDiastolicTrendMin_mmHg, PropertyNames.Literals.bf() },
                { ResponseEnum.BloodPressureDiastolicTrendMax_mmHg, PropertyNames.Literals.bG() },
                { ResponseEnum.BloodPressureMeanArterial_mmHg, PropertyNames.Literals.bg() },
                { ResponseEnum.BloodPressureKorotkoffVolume, PropertyNames.Literals.bH() },
                { ResponseEnum.BloodPressureAuscultationGap, PropertyNames.Literals.bh() },
                { ResponseEnum.BloodPressureFlatLine, PropertyNames.Literals.bI() },
                { ResponseEnum.CardiacOutputValue_LiterPerMinute, PropertyNames.Literals.bi() },
                { ResponseEnum.CardiacOutputValueTrendMin_LiterPerMinute, PropertyNames.Literals.bJ() },
                { ResponseEnum.CardiacOutputValueTrendMax_LiterPerMinute, PropertyNames.Literals.bj() },
                { ResponseEnum.ConvulsionsType, PropertyNames.Literals.u() },
                { ResponseEnum.MuscleToneType, PropertyNames.Literals.V() },
                { ResponseEnum.SeizureIntensity_Percent, PropertyNames.Literals.bK() },
                { ResponseEnum.TorsoMotion_Percent, PropertyNames.Literals.bk() },
                { ResponseEnum.HeadSeizure, PropertyNames.Literals.bL() },
                { ResponseEnum.HeadLimp, PropertyNames.Literals.bl() },
                { ResponseEnum.CVPValue_mmHg, PropertyNames.Literals.bM() },
                { ResponseEnum.CVPValueTrendMin_mmHg, PropertyNames.Literals.bm() },
                { ResponseEnum.CVPValueTrendMax_mmHg, PropertyNames.Literals.bN() },
                { ResponseEnum.CVPFlatLine, PropertyNames.Literals.bn() },
                { ResponseEnum.EcgBasicRhythm, PropertyNames.Literals.v() },
                { ResponseEnum.EcgExtrasystole, PropertyNames.Literals.W() },
                { ResponseEnum.EcgExtrasystoleFrequency, PropertyNames.Literals.bO() },
                { ResponseEnum.EcgHeartRate_bpm, PropertyNames.Literals.bo() },
                { ResponseEnum.EcgHeartRateTrendMin_bpm, PropertyNames.Literals.bP() },
                { ResponseEnum.EcgHeartRateTrendMax_bpm, PropertyNames.Literals.bp() },
                { ResponseEnum.EcgSeverity, PropertyNames.Literals.bQ() },
                { ResponseEnum.EcgPEA, PropertyNames.Literals.bq() },
                { ResponseEnum.EcgMuscularArtefacts, PropertyNames.Literals.bR() },
                { ResponseEnum.EcgElectricalArtefacts, PropertyNames.Literals.br() },
                { ResponseEnum.EcgPacingRate_bpm, PropertyNames.Literals.bS() },
                { ResponseEnum.EcgPulse_bpm, PropertyNames.Literals.bs() },
                { ResponseEnum.etCO2Value_mmHg, PropertyNames.Literals.bT() },
                { ResponseEnum.etCO2ValueTrendMin_mmHg, PropertyNames.Literals.bt() },
                { ResponseEnum.etCO2ValueTrendMax_mmHg, PropertyNames.Literals.bU() },
                { ResponseEnum.etCO2FlatLine, PropertyNames.Literals.bu() },
                { ResponseEnum.etCO2ExpirationSlope_Percent, PropertyNames.Literals.bV() },
                { ResponseEnum.etCO2InspirationSlope_Percent, PropertyNames.Literals.bv() },
                { ResponseEnum.inCO2Value_mmHg, PropertyNames.Literals.bW() },
                { ResponseEnum.EyesPupilSizeRight, PropertyNames.Literals.w() },
                { ResponseEnum.EyesPupilSizeLeft, PropertyNames.Literals.X() },
                { ResponseEnum.EyesEyelidStatus, PropertyNames.Literals.x() },
                { ResponseEnum.EyesBlinkRate, PropertyNames.Literals.Y() },
                { ResponseEnum.EyesLightSensitivity, PropertyNames.Literals.y() },
                { ResponseEnum.FontanelleIsFull, PropertyNames.Literals.bw() },
                { ResponseEnum.LiverIsEnlarged, PropertyNames.Literals.bX() },
                { ResponseEnum.CapillaryRefillTimeEnabled, PropertyNames.Literals.bx() },
                { ResponseEnum.CapillaryRefillTimeSternum_Seconds, PropertyNames.Literals.bY() },
                { ResponseEnum.CapillaryRefillTimeLeftHand_Seconds, PropertyNames.Literals.by() },
                { ResponseEnum.ICP_mmHg, PropertyNames.Literals.bZ() },
                { ResponseEnum.ICPTrendMin_mmHg, PropertyNames.Literals.bz() },
                { ResponseEnum.ICPTrendMax_mmHg, PropertyNames.Literals.CA() },
                { ResponseEnum.N2OinN2O_Percent, PropertyNames.Literals.Ca() },
                { ResponseEnum.N2OetN2O_Percent, PropertyNames.Literals.CB() },
                { ResponseEnum.N2OinN2OetN2OTrendMin_Percent, PropertyNames.Literals.Cb() },
                { ResponseEnum.N2OinN2OetN2OTrendMax_Percent, PropertyNames.Literals.CC() },
                { ResponseEnum.O2inO2_Percent, PropertyNames.Literals.Cc() },
                { ResponseEnum.O2etO2_Percent, PropertyNames.Literals.CD() },
                { ResponseEnum.O2inO2etO2TrendMin_Percent, PropertyNames.Literals.Cd() },
                { ResponseEnum.O2inO2etO2TrendMax_Percent, PropertyNames.Literals.CE() },
                { ResponseEnum.PacingEnabled, PropertyNames.Literals.Ce() },
                { ResponseEnum.PacingThreshold_mA, PropertyNames.Literals.CF() },
                { ResponseEnum.PAPSystolic_mmHg, PropertyNames.Literals.Cf() },
                { ResponseEnum.PAPSystolicTrendMin_mmHg, PropertyNames.Literals.CG() },
                { ResponseEnum.PAPSystolicTrendMax_mmHg, PropertyNames.Literals.Cg() },
                { ResponseEnum.PAPDiastolic_mmHg, PropertyNames.Literals.CH() },
                { ResponseEnum.PAPDiastolicTrendMin_mmHg, PropertyNames.Literals.Ch() },
                { ResponseEnum.PAPDiastolicTrendMax_mmHg, PropertyNames.Literals.CI() },
                { ResponseEnum.PAPWedge_mmHg, PropertyNames.Literals.Ci() },
                { ResponseEnum.PAPWedgeTrendMin_mmHg, PropertyNames.Literals.CJ() },
                { ResponseEnum.PAPWedgeTrendMax_mmHg, PropertyNames.Literals.Cj() },
                { ResponseEnum.PAPFlatLine, PropertyNames.Literals.CK() },
                { ResponseEnum.PerfusionStop, PropertyNames.Literals.Ck() },
                { ResponseEnum.pH, PropertyNames.Literals.CL() },
                { ResponseEnum.pHTrendMin, PropertyNames.Literals.Cl() },
                { ResponseEnum.pHTrendMax, PropertyNames.Literals.CM() },
                { ResponseEnum.PTC, PropertyNames.Literals.Cm() },
                { ResponseEnum.PTCTrendMin, PropertyNames.Literals.CN() },
                { ResponseEnum.PTCTrendMax, PropertyNames.Literals.Cn() },
                { ResponseEnum.PulsesSilence, PropertyNames.Literals.CO() },
                { ResponseEnum.PulsesEnablePulseRules, PropertyNames.Literals.Co() },
                { ResponseEnum.PulsesCentral, PropertyNames.Literals.Z() },
                { ResponseEnum.PulsesCentralLimited, PropertyNames.Literals.z() },
                { ResponseEnum.PulsesRightLeg, PropertyNames.Literals.aA() },
                { ResponseEnum.PulsesRightLegLimited, PropertyNames.Literals.aa() },
                { ResponseEnum.PulsesLeftLeg, PropertyNames.Literals.aB() },
                { ResponseEnum.PulsesLeftLegLimited, PropertyNames.Literals.ab() },
                { ResponseEnum.PulsesRightFoot, PropertyNames.Literals.aC() },
                { ResponseEnum.PulsesRightFootLimited, PropertyNames.Literals.ac() },
                { ResponseEnum.PulsesLeftFoot, PropertyNames.Literals.aD() },
                { ResponseEnum.PulsesLeftFootLimited, PropertyNames.Literals.ad() },
                { ResponseEnum.PulsesRightArm, PropertyNames.Literals.aE() },
                { ResponseEnum.PulsesRightArmLimited, PropertyNames.Literals.ae() },
                { ResponseEnum.PulsesLeftArm, PropertyNames.Literals.aF() },
                { ResponseEnum.PulsesLeftArmLimited, PropertyNames.Literals.af() },
                { ResponseEnum.PulsesRightHand, PropertyNames.Literals.aG() },
                { ResponseEnum.PulsesRightHandLimited, PropertyNames.Literals.ag() },
                { ResponseEnum.PulsesLeftHand, PropertyNames.Literals.aH() },
                { ResponseEnum.PulsesLeftHandLimited, PropertyNames.Literals.ah() },
                { ResponseEnum.PulsesFemoral, PropertyNames.Literals.aI() },
                { ResponseEnum.PulsesFemoralLimited, PropertyNames.Literals.ai() },
                { ResponseEnum.PulsesNeck, PropertyNames.Literals.aJ() },
                { ResponseEnum.PulsesNeckLimited, PropertyNames.Literals.aj() },
                { ResponseEnum.PulsesUmbilical, PropertyNames.Literals.aK() },
                { ResponseEnum.PulsesUmbilicalLimited, PropertyNames.Literals.ak() },
                { ResponseEnum.RespirationawRR_BreathsPerMinute, PropertyNames.Literals.CP() },
                { ResponseEnum.RespirationRR_BreathsPerMinute, PropertyNames.Literals.Cp() },
                { ResponseEnum.RespirationRRTrendMin_BreathsPerMinute, PropertyNames.Literals.CQ() },
                { ResponseEnum.RespirationRRTrendMax_BreathsPerMinute, PropertyNames.Literals.Cq() },
                { ResponseEnum.RespirationCO2Exhalation, PropertyNames.Literals.CR() },
                { ResponseEnum.RespirationChestRise, PropertyNames.Literals.aL() },
                { ResponseEnum.RespirationBreathingPattern, PropertyNames.Literals.al() },
                { ResponseEnum.ScenarioPause, PropertyNames.Literals.Cr() },
                { ResponseEnum.ScenarioStop, PropertyNames.Literals.CS() },
                { ResponseEnum.SecretionsSweat, PropertyNames.Literals.Cs() },
                { ResponseEnum.SecretionsSweatAmount, PropertyNames.Literals.CT() },
                { ResponseEnum.SecretionsEars, PropertyNames.Literals.Ct() },
                { ResponseEnum.SecretionsEyes, PropertyNames.Literals.CU() },
                { ResponseEnum.SecretionsNose, PropertyNames.Literals.Cu() },
                { ResponseEnum.SecretionsMouth, PropertyNames.Literals.CV() },
                { ResponseEnum.SecretionsUrine, PropertyNames.Literals.aM() },
                { ResponseEnum.SecretionsFroth, PropertyNames.Literals.Cv() },
                { ResponseEnum.ShockThreshold_Joule, PropertyNames.Literals.CW() },
                { ResponseEnum.SpO2Value_Percent, PropertyNames.Literals.Cw() },
                { ResponseEnum.SpO2ValueTrendMin_Percent, PropertyNames.Literals.CX() },
                { ResponseEnum.SpO2ValueTrendMax_Percent, PropertyNames.Literals.Cx() },
                { ResponseEnum.SpO2CyanosisThreshold_Percent, PropertyNames.Literals.CY() },
                { ResponseEnum.TempTBlood_Celcius, PropertyNames.Literals.Cy() },
                { ResponseEnum.TempTBloodTrendMin_Celcius, PropertyNames.Literals.CZ() },
                { ResponseEnum.TempTBloodTrendMax_Celcius, PropertyNames.Literals.Cz() },
                { ResponseEnum.TempTPeri_Celcius, PropertyNames.Literals.cA() },
                { ResponseEnum.TempTPeriTrendMin_Celcius, PropertyNames.Literals.ca() },
                { ResponseEnum.TempTPeriTrendMax_Celcius, PropertyNames.Literals.cB() },
                { ResponseEnum.TOFCount, PropertyNames.Literals.cb() },
                { ResponseEnum.TOFCountTrendMin, PropertyNames.Literals.cC() },
                { ResponseEnum.TOFCountTrendMax, PropertyNames.Literals.cc() },
                { ResponseEnum.TOFPercent, PropertyNames.Literals.cD() },
                { ResponseEnum.TOFPercentTrendMin, PropertyNames.Literals.cd() },
                { ResponseEnum.TOFPercentTrendMax, PropertyNames.Literals.cE() },
                { ResponseEnum.VocalSoundPossible, PropertyNames.Literals.ce() },
                { ResponseEnum.PregnantContractionPhase, PropertyNames.Literals.am() },
                { ResponseEnum.PregnantIsDelivering, PropertyNames.Literals.cF() },
                { ResponseEnum.PregnantPauseDelivering, PropertyNames.Literals.cf() },
                { ResponseEnum.PregnantAssistedDelivery, PropertyNames.Literals.cG() },
                { ResponseEnum.PregnantShoulderDystociaResolved, PropertyNames.Literals.cg() },
                { ResponseEnum.PregnantShoulderDystocia, PropertyNames.Literals.cH() },
                { ResponseEnum.PregnantDeliverInXContractions, PropertyNames.Literals.ch() },
                { ResponseEnum.PregnantSoundDuringContractions, PropertyNames.Literals.cI() },
                { ResponseEnum.PregnantContinuousPushing, PropertyNames.Literals.ci() },
                { ResponseEnum.PregnantForceFinalPush, PropertyNames.Literals.cJ() },
                { ResponseEnum.PregnantBoggyUterus, PropertyNames.Literals.aN() },
                { ResponseEnum.PregnantUterusPressure_Percent, PropertyNames.Literals.cj() },
                { ResponseEnum.PregnantUterusMassageResponse, PropertyNames.Literals.an() },
                { ResponseEnum.PregnantUterusTone, PropertyNames.Literals.cK() },
                { ResponseEnum.PregnantFetalStation_mm, PropertyNames.Literals.ck() },
                { ResponseEnum.PregnantFetalRotation_degrees, PropertyNames.Literals.cL() },
                { ResponseEnum.PregnantBabyLockedToDeliveryModule, PropertyNames.Literals.cl() },
                { ResponseEnum.CTGFHRPattern, PropertyNames.Literals.cM() },
                { ResponseEnum.CTGUAPattern, PropertyNames.Literals.cm() },
                { ResponseEnum.CTGBVPattern, PropertyNames.Literals.cN() },
                { ResponseEnum.CTGCombinedPattern, PropertyNames.Literals.cn() },
                { ResponseEnum.CTGFHRBaseline, PropertyNames.Literals.cO() },
                { ResponseEnum.CTGFHRBaselineTrendMin, PropertyNames.Literals.co() },
                { ResponseEnum.CTGFHRBaselineTrendMax, PropertyNames.Literals.cP() },
                { ResponseEnum.CTGFHROffset, PropertyNames.Literals.cp() },
                { ResponseEnum.CTGFHRAcceleration, PropertyNames.Literals.cQ() },
                { ResponseEnum.CTGFHREarlyDeceleration, PropertyNames.Literals.cq() },
                { ResponseEnum.CTGFHRLateDeceleration, PropertyNames.Literals.cR() },
                { ResponseEnum.CTGFHRVariableDeceleration, PropertyNames.Literals.cr() },
                { ResponseEnum.CTGFHRSynchedDeceleration, PropertyNames.Literals.cS() },
                { ResponseEnum.CTGFHRSinusoid, PropertyNames.Literals.cs() },
                { ResponseEnum.CTGFHRRate, PropertyNames.Literals.cT() },
                { ResponseEnum.CTGBVLTVGain, PropertyNames.Literals.ct() },
                { ResponseEnum.CTGBVLTVGainTrendMin, PropertyNames.Literals.cU() },
                { ResponseEnum.CTGBVLTVGainTrendMax, PropertyNames.Literals.cu() },
                { ResponseEnum.CTGBVLTVFreq, PropertyNames.Literals.cV() },
                { ResponseEnum.CTGBVLTVFreqTrendMin, PropertyNames.Literals.cv() },
                { ResponseEnum.CTGBVLTVFreqTrendMax, PropertyNames.Literals.cW() },
                { ResponseEnum.CTGBVSTVGain, PropertyNames.Literals.cw() },
                { ResponseEnum.CTGBVSTVGainTrendMin, PropertyNames.Literals.cX() },
                { ResponseEnum.CTGBVSTVGainTrendMax, PropertyNames.Literals.cx() },
                { ResponseEnum.CTGUAPressure, PropertyNames.Literals.cY() },
                { ResponseEnum.CTGUABaseline, PropertyNames.Literals.cy() },
                { ResponseEnum.CTGUAOffset, PropertyNames.Literals.cZ() },
                { ResponseEnum.CTGUAInterval, PropertyNames.Literals.cz() },
                { ResponseEnum.CTGUAIntervalTrendMin, PropertyNames.Literals.DA() },
                { ResponseEnum.CTGUAIntervalTrendMax, PropertyNames.Literals.Da() },
                { ResponseEnum.CTGUADuration, PropertyNames.Literals.DB() },
                { ResponseEnum.CTGUADurationTrendMin, PropertyNames.Literals.Db() },
                { ResponseEnum.CTGUADurationTrendMax, PropertyNames.Literals.DC() },
                { ResponseEnum.CTGUAContractionHeight, PropertyNames.Literals.Dc() },
                { ResponseEnum.ConfigBirthingPosition, PropertyNames.Literals.aO() },
                { ResponseEnum.ConfigFetalPresentation, PropertyNames.Literals.ao() },
                { ResponseEnum.ConfigFetalPosition, PropertyNames.Literals.aP() },
                { ResponseEnum.ConfigCtgHistory_Minutes, PropertyNames.Literals.DD() },
                { ResponseEnum.ConfigUpperPortBleeding, PropertyNames.Literals.ap() },
                { ResponseEnum.ConfigLowerPortBleeding, PropertyNames.Literals.aQ() },
                { ResponseEnum.QCPRTotalScore_Percent, PropertyNames.Literals.Dd() },
                { ResponseEnum.QCPRCompressionScore_Percent, PropertyNames.Literals.DE() },
                { ResponseEnum.QCPRCompressionTotalHandPosOK_Percent, PropertyNames.Literals.De() },
                { ResponseEnum.QCPRCompressionLatestHandPosOK, PropertyNames.Literals.DF() },
                { ResponseEnum.QCPRCompressionLatestDepth_mm, PropertyNames.Literals.Df() },
                { ResponseEnum.QCPRCompressionLatestReleaseDepth_mm, PropertyNames.Literals.DG() },
                { ResponseEnum.QCPRCompressionTotalAverageDepth_mm, PropertyNames.Literals.Dg() },
                { ResponseEnum.QCPRCompressionTotalAverageReleaseDepth_mm, PropertyNames.Literals.DH() },
                { ResponseEnum.QCPRCompressionMovingAverageRate_cpm, PropertyNames.Literals.Dh() },
                { ResponseEnum.QCPRCompressionTotalAverageRate_cpm, PropertyNames.Literals.DI() },
                { ResponseEnum.QCPRCompressionCyclesCount, PropertyNames.Literals.Di() },
                { ResponseEnum.QCPRCompressionTotalCount, PropertyNames.Literals.DJ() },
                { ResponseEnum.QCPRCompressionTimeSinceLast_Seconds, PropertyNames.Literals.Dj() },
                { ResponseEnum.QCPRVentilationScore_Percent, PropertyNames.Literals.DK() },
                { ResponseEnum.QCPRVentilationDuringCompression, PropertyNames.Literals.Dk() },
                { ResponseEnum.QCPRVentilationMovingAverageRate_vpm, PropertyNames.Literals.DL() },
                { ResponseEnum.QCPRVentilationTotalAverageRate_vpm, PropertyNames.Literals.Dl() },
                { ResponseEnum.QCPRVentilationLatestVolume_ml, PropertyNames.Literals.DM() },
                { ResponseEnum.QCPRVentilationTotalAverageVolume_ml, PropertyNames.Literals.Dm() },
                { ResponseEnum.QCPRVentilationLatestInflationTime_ms, PropertyNames.Literals.DN() },
                { ResponseEnum.QCPRVentilationTotalAverageInflationTime_ms, PropertyNames.Literals.Dn() },
                { ResponseEnum.QCPRVentilationCyclesCount, PropertyNames.Literals.DO() },
                { ResponseEnum.QCPRVentilationTotalCount, PropertyNames.Literals.Do() },
                { ResponseEnum.QCPRNoFlowTotalAverageTime_Seconds, PropertyNames.Literals.DP() },
                { ResponseEnum.QCPRNoFlowTotalFraction_Percent, PropertyNames.Literals.Dp() },
                { ResponseEnum.SimulationCompressionIsON, PropertyNames.Literals.DQ() },
                { ResponseEnum.SimulationCompressionRate_cpm, PropertyNames.Literals.Dq() },
                { ResponseEnum.SimulationCompressionDepth_mm, PropertyNames.Literals.DR() },
                { ResponseEnum.SimulationCompressionReleaseDepth_mm, PropertyNames.Literals.Dr() },
                { ResponseEnum.SimulationCompressionHandPosOK_Percent, PropertyNames.Literals.DS() }
            };

            try
            {
                // Both catalog strings become XML roots before any loader runs. The response root
                // feeds LoadManikinGroups, LoadManikinValues and LoadResponses, while the event
                // root is read only by LoadEventInfos.
                responseDefinitions = LoadDefinitions(ResponseConstants.Catalog);
                eventDefinitions = LoadDefinitions(EventConstants.Catalog);

                // The four loaders each create their own dictionary and do not read one another's
                // results. Among them, the only ordering constraint is that LoadResponses needs
                // responseNames, which is already filled above.
                LoadManikinGroups();
                LoadManikinValues();
                LoadEventInfos();
                LoadResponses();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the enum type for a response key string, or null when the key matches none of
        /// the listed strings. The tests run from top to bottom with ordinal, case-sensitive string
        /// equality, and the first match returns, so a key that differs only in letter case gets
        /// null. Every string tested here is also a value in responseNames, so a caller can go from
        /// a ResponseEnum through GetResponseName to this method. For example,
        /// GetResponseName(ResponseEnum.BleedingLowerPortBleedingType) reaches the test against
        /// PropertyNames.Literals.U() and yields typeof(BleedingTypeEnum).
        /// </summary>
        internal static Type GetEnumTypeForName(string keyString)
        {
            // This is the string paired in responseNames with AirwayStomachDistentionVer2.
            if (keyString == PropertyNames.Literals.f())
            {
                return typeof(StomachDistentionEnum);
            }

            // This test and the next cover the strings paired with AirwayPneumothoraxRightVer2 and
            // AirwayPneumothoraxLeftVer2, and both sides share PneumothoraxEnum.
            if (keyString == PropertyNames.Literals.G())
            {
                return typeof(PneumothoraxEnum);
            }

            if (keyString == PropertyNames.Literals.g())
            {
                return typeof(PneumothoraxEnum);
            }

            // The five heart auscultation keys for whole, aortic, pulmonary, tricuspid and mitral
            // all resolve to HeartSoundEnum. Their _Percent volume companions and the heart
            // PresetName key are not tested, so they return null.
            if (keyString == PropertyNames.Literals.H())
            {
                return typeof(HeartSoundEnum);
            }

            if (keyString == PropertyNames.Literals.h())
            {
                return typeof(HeartSoundEnum);
            }

            if (keyString == PropertyNames.Literals.I())
            {
                return typeof(HeartSoundEnum);
            }

            if (keyString == PropertyNames.Literals.i())
            {
                return typeof(HeartSoundEnum);
            }

            if (keyString == PropertyNames.Literals.J())
            {
                return typeof(HeartSoundEnum);
            }

            // From here through the test against q(), every left and right lung position key
            // resolves to LungSoundEnum. The lung PresetName keys, paired with BO() and BS() in
            // responseNames, are not in this list.
            if (keyString == PropertyNames.Literals.j())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.K())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.k())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.L())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.l())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.M())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.m())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.N())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.n())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.O())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.o())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.P())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.p())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.Q())
            {
                return typeof(LungSoundEnum);
            }

            if (keyString == PropertyNames.Literals.q())
            {
                return typeof(LungSoundEnum);
            }

            // The bowel keys for the whole area and for the four quadrants map to BowelSoundEnum,
            // and their volume keys fall through to null.
            if (keyString == PropertyNames.Literals.R())
            {
                return typeof(BowelSoundEnum);
            }

            if (keyString == PropertyNames.Literals.r())
            {
                return typeof(BowelSoundEnum);
            }

            if (keyString == PropertyNames.Literals.S())
            {
                return typeof(BowelSoundEnum);
            }

            if (keyString == PropertyNames.Literals.s())
            {
                return typeof(BowelSoundEnum);
            }

            if (keyString == PropertyNames.Literals.T())
            {
                return typeof(BowelSoundEnum);
            }

            // The upper and lower port bleeding type keys share BleedingTypeEnum.
            if (keyString == PropertyNames.Literals.t())
            {
                return typeof(BleedingTypeEnum);
            }

            if (keyString == PropertyNames.Literals.U())
            {
                return typeof(BleedingTypeEnum);
            }

            // Convulsion type and muscle tone type each map to their own enum.
            // SeizureIntensity_Percent and the head keys are not tested.
            if (keyString == PropertyNames.Literals.u())
            {
                return typeof(ConvulsionTypeEnum);
            }

            if (keyString == PropertyNames.Literals.V())
            {
                return typeof(MuscleToneTypeEnum);
            }

            // Only the basic rhythm and extrasystole ECG keys are typed here. ECG keys such as
            // EcgHeartRate_bpm or EcgSeverity fall through to null.
            if (keyString == PropertyNames.Literals.v())
            {
                return typeof(BasicRhythmEnum);
            }

            if (keyString == PropertyNames.Literals.W())
            {
                return typeof(ExtraSystoleEnum);
            }

            // The right and left pupil size keys share EyePupilSizeEnum.
            if (keyString == PropertyNames.Literals.w())
            {
                return typeof(EyePupilSizeEnum);
            }

            if (keyString == PropertyNames.Literals.X())
            {
                return typeof(EyePupilSizeEnum);
            }

            // Eyelid status, blink rate and light sensitivity each have a separate enum.
            if (keyString == PropertyNames.Literals.x())
            {
                return typeof(EyelidStatusEnum);
            }

            if (keyString == PropertyNames.Literals.Y())
            {
                return typeof(EyeBlinkRateEnum);
            }

            if (keyString == PropertyNames.Literals.y())
            {
                return typeof(EyeLightSensitivityEnum);
            }

            // Every pulse site key and its Limited counterpart, from central through umbilical,
            // resolves to PulseEnum. PulsesSilence and PulsesEnablePulseRules are not tested.
            if (keyString == PropertyNames.Literals.Z())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.z())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aA())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aa())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aB())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.ab())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aC())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.ac())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aD())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.ad())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aE())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.ae())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aF())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.af())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aG())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.ag())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aH())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.ah())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aI())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.ai())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aJ())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aj())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.aK())
            {
                return typeof(PulseEnum);
            }

            if (keyString == PropertyNames.Literals.ak())
            {
                return typeof(PulseEnum);
            }

            // Chest rise and breathing pattern are the only respiration keys given an enum type.
            // The respiration rate keys return null.
            if (keyString == PropertyNames.Literals.aL())
            {
                return typeof(ChestRiseEnum);
            }

            if (keyString == PropertyNames.Literals.al())
            {
                return typeof(BreathingPatternEnum);
            }

            // Urine is the only secretion key tested. The other secretion keys, such as
            // SecretionsSweat, return null.
            if (keyString == PropertyNames.Literals.aM())
            {
                return typeof(UrineFlowEnum);
            }

            // These tests cover the contraction phase, boggy uterus and uterus massage response
            // keys.
            if (keyString == PropertyNames.Literals.am())
            {
                return typeof(ContractionPhaseEnum);
            }

            if (keyString == PropertyNames.Literals.aN())
            {
                return typeof(BoggyUterusEnum);
            }

            if (keyString == PropertyNames.Literals.an())
            {
                return typeof(UterusMassageResponseEnum);
            }

            // Birthing position, fetal presentation and fetal position each have their own enum.
            // The two port bleeding configuration keys below share BleedingConfigurationEnum.
            if (keyString == PropertyNames.Literals.aO())
            {
                return typeof(BirthingPositionEnum);
            }

            if (keyString == PropertyNames.Literals.ao())
            {
                return typeof(FetalPresentationEnum);
            }

            if (keyString == PropertyNames.Literals.aP())
            {
                return typeof(FetalPositionEnum);
            }

            if (keyString == PropertyNames.Literals.ap())
            {
                return typeof(BleedingConfigurationEnum);
            }

            if (keyString == PropertyNames.Literals.aQ())
            {
                return typeof(BleedingConfigurationEnum);
            }

            // Any key not matched above reaches this line, including keys of listed responses such
            // as EcgHeartRate_bpm. Callers must treat null as meaning no enum type is defined for
            // the key.
            return null;
        }

        /// <summary>
        /// Hands out a new Dictionary filled from eventInfos, so callers can add or remove entries
        /// without changing the catalog. The values are EventInfoType enum values, which are copied
        /// along with the keys.
        /// </summary>
        internal static IDictionary<string, EventInfoType> GetEventInfos()
        {
            return new Dictionary<string, EventInfoType>(eventInfos);
        }

        /// <summary>
        /// Builds eventInfos from the event catalog. Each selected element is skipped when its
        /// boolean attribute, read through aR(), parses to true. Otherwise the element adds one
        /// pair of key string and EventInfoType.
        /// </summary>
        private static void LoadEventInfos()
        {
            eventInfos = new Dictionary<string, EventInfoType>();
            // XPathSelectElements yields nothing when the expression matches no element, which
            // leaves eventInfos empty rather than failing.
            foreach (XElement xe in eventDefinitions.XPathSelectElements(PropertyNames.Literals.aq()))
            {
                // bool.Parse accepts only "True" or "False" in any letter case, with surrounding
                // white space allowed, and throws FormatException on any other text. A missing
                // attribute makes Attribute(...) return null, so .Value throws
                // NullReferenceException. Either failure aborts the static constructor.
                if (!bool.Parse(xe.Attribute(PropertyNames.Literals.aR()).Value))
                {
                    string simServerKey = xe.Attribute(PropertyNames.Literals.ar()).Value;
                    // The key is read through ar(), the same attribute accessor LoadResponses uses
                    // for response keys.
                    string eventTypeString = xe.Attribute(PropertyNames.Literals.aS()).Value;
                    EventInfoType eventType;
                    // Enum.TryParse here is case-sensitive and also accepts a numeric string, so
                    // text such as "3" succeeds even when no EventInfoType member has that value.
                    if (!Enum.TryParse(eventTypeString, out eventType))
                    {
                        // The failing text is appended to the message so the bad catalog entry can
                        // be found. The exception ends construction of the class.
                        throw new ApplicationException(PropertyNames.Literals.@as() + eventTypeString);
                    }

                    // Add throws ArgumentException when a key appears twice among the kept
                    // elements. Keys must therefore be unique after skipping, and a repeated key
                    // on a skipped element causes no error.
                    eventInfos.Add(simServerKey, eventType);
                }
            }
        }
        
        /// <summary>
        /// Returns the live dictionary itself, not a copy as GetEventInfos does. Any change a
        /// caller makes to the dictionary or to one of its lists is seen by every later caller.
        /// </summary>
        internal static Dictionary<string, List<ManikinNameEnum>> GetManikinGroups()
        {
            return manikinGroups;
        }

        /// <summary>
        /// Each selected element of the response catalog gives a key string from one attribute and
        /// a list of ManikinNameEnum values from its child elements. An element with no matching
        /// children yields an empty list rather than being skipped.
        /// </summary>
        private static void LoadManikinGroups()
        {
            manikinGroups = new Dictionary<string, List<ManikinNameEnum>>();
            foreach (XElement xElement in responseDefinitions.XPathSelectElements(PropertyNames.Literals.aT()))
            {
                string responseString = xElement.Attribute(PropertyNames.Literals.at()).Value;
                List<ManikinNameEnum> manikinlist = new List<ManikinNameEnum>();
                foreach (XElement manikinElem in xElement.XPathSelectElements(PropertyNames.Literals.aU()))
                {
                    ManikinNameEnum manikinEnum;
                    // Enum.TryParse on the element's text is case-sensitive and accepts numeric
                    // text. Any other text fails the whole load with InvalidDataException.
                    if (!Enum.TryParse(manikinElem.Value, out manikinEnum))
                    {
                        throw new InvalidDataException();
                    }
                    else
                    {
                        manikinlist.Add(manikinEnum);
                    }
                }
                // A group key that appears twice makes Add throw, which ends construction.
                manikinGroups.Add(responseString, manikinlist);
            }
        }

        /// <summary>
        /// Fills manikinValues with one double per manikin, read from an optional section of the
        /// response catalog.
        /// </summary>
        private static void LoadManikinValues()
        {
            manikinValues = new Dictionary<ManikinNameEnum, double>();

            XElement valuesNode = responseDefinitions.XPathSelectElement(PropertyNames.Literals.au());
            // When the section is absent, the dictionary stays empty and no error is raised.
            if (valuesNode != null)
            {
                foreach (XElement valNode in valuesNode.XPathSelectElements(PropertyNames.Literals.aV()))
                {
                    // If either attribute is missing, Attribute(...) returns null and .Value
                    // throws NullReferenceException.
                    string man = valNode.Attribute(PropertyNames.Literals.av()).Value;
                    string val = valNode.Attribute(PropertyNames.Literals.aW()).Value;
                    // Enum.Parse throws ArgumentException for text that names no ManikinNameEnum
                    // member. It matches case-sensitively, like the TryParse calls in the other
                    // loaders.
                    ManikinNameEnum manikin = (ManikinNameEnum)Enum.Parse(typeof(ManikinNameEnum), man);
                    // Parsing with the invariant culture makes "2.5" read as 2.5 on every machine,
                    // whatever decimal separator the current culture uses.
                    double valNum = double.Parse(val, CultureInfo.InvariantCulture);
                    // A manikin listed twice throws from Add.
                    manikinValues.Add(manikin, valNum);

                }
            }
        }

        /// <summary>
        /// Creates one Response per selected element of the response catalog and indexes the same
        /// object twice, by its key string and by its ResponseEnum. GetResponseByName and
        /// GetResponse therefore return the same instance for one response.
        /// </summary>
        private static void LoadResponses()
        {
            responsesByKey = new Dictionary<string, Response>();
            responsesByEnum = new Dictionary<ResponseEnum, Response>();

            foreach (XElement xe in responseDefinitions.XPathSelectElements(PropertyNames.Literals.aw()))
            {
                string simServerKey = xe.Attribute(PropertyNames.Literals.ar()).Value;

                Response response = new Response(xe);
                // The entry is added before the enum lookup, and a duplicate key string throws
                // here.
                responsesByKey.Add(simServerKey, response);

                // The first run of this call also builds responseEnumsByName. .Value on the
                // nullable result throws InvalidOperationException when the key is not a value in
                // responseNames, and an empty key throws ArgumentNullException, so every catalog
                // key must be listed in responseNames. For example, a catalog key equal to the
                // string from PropertyNames.Literals.bo() resolves to EcgHeartRate_bpm.
                ResponseEnum responseEnum = FindResponseEnum(simServerKey).Value;

                // Two different catalog keys that resolve to the same enum would make this Add
                // throw.
                responsesByEnum.Add(responseEnum, response);
            }
        }

        /// <summary>
        /// Looks up by the catalog's key string with the dictionary's default ordinal,
        /// case-sensitive comparison and returns null when the key is unknown. A null key makes
        /// TryGetValue throw ArgumentNullException.
        /// </summary>
        internal static IResponse GetResponseByName(string key)
        {
            Response response;
            if (responsesByKey.TryGetValue(key, out response))
            {
                return response;
            }

            return null;
        }

        /// <summary>
        /// Returns null for an enum value that has no element in the response catalog, even when it
        /// has a name in responseNames.
        /// </summary>
        internal static IResponse GetResponse(ResponseEnum response)
        {
            Response responseValue;
            if (responsesByEnum.TryGetValue(response, out responseValue))
            {
                return responseValue;
            }

            return null;
        }

        /// <summary>
        /// Reads only the fixed responseNames table, so it works for every listed enum whether or
        /// not the catalog defines that response. Unlisted values give null.
        /// </summary>
        internal static string GetResponseName(ResponseEnum response)
        {
            string responseString;
            if (responseNames.TryGetValue(response, out responseString))
            {
                return responseString;
            }

            return null;
        }

        /// <summary>
        /// Reverse of GetResponseName. Null or empty input throws ArgumentNullException, with the
        /// parameter name taken from PropertyNames.Literals.aX(). A string of only white space is
        /// not rejected and simply finds no match, and unknown keys give null.
        /// </summary>
        internal static ResponseEnum? FindResponseEnum(string keyString)
        {
            if (string.IsNullOrEmpty(keyString))
            {
                throw new ArgumentNullException(PropertyNames.Literals.aX());
            }

            // The reverse map is built lazily on the first call and then reused. That first call
            // happens inside LoadResponses when the catalog has any response element.
            if (responseEnumsByName == null)
            {
                responseEnumsByName = new Dictionary<string, ResponseEnum>();
                foreach (KeyValuePair<ResponseEnum, string> entry in responseNames)
                {
                    // Keys and values swap places here, so a string shared by two enum values
                    // would throw ArgumentException.
                    responseEnumsByName.Add(entry.Value, entry.Key);
                }
            }

            ResponseEnum response;
            // The match is exact and case-sensitive. For example, the string from
            // PropertyNames.Literals.f() returns AirwayStomachDistentionVer2.
            if (responseEnumsByName.TryGetValue(keyString, out response))
            {
                return response;
            }

            return null;
        }

        /// <summary>
        /// A response counts as supported on a manikin when the catalog defines it and the manikin
        /// is not in its NotSupportedOn collection. For example, a response with no catalog element
        /// returns false for every manikin, while a defined one with an empty NotSupportedOn
        /// returns true for all of them.
        /// </summary>
        internal static bool IsResponseSupported(ManikinNameEnum manikin, ResponseEnum response)
        {
            IResponse respParams = GetResponse(response);
            if (respParams == null)
            {
                return false;
            }

            return !respParams.NotSupportedOn.Contains(manikin);
        }

        /// <summary>
        /// Turns a catalog string into the root element of the parsed XML. Decryptor.TryDecrypt
        /// writes its output to readValue, which a StringReader then feeds to XDocument.Load, and
        /// malformed XML throws XmlException. Only the root element is returned, and the XDocument
        /// that contains it is not stored.
        /// </summary>
        private static XElement LoadDefinitions(string encryptedXml)
        {
            Decryptor decryptor = new Decryptor();

            string readValue;
            decryptor.TryDecrypt(encryptedXml, out readValue);

            // The using block disposes the reader after parsing. The returned element stays usable
            // because XDocument.Load reads the whole input before returning.
            using (StringReader streamReader = new StringReader(readValue))
            {
                return XDocument.Load(streamReader).Root;
            }
        }

        /// <summary>
        /// Root element of the event catalog, read only by LoadEventInfos.
        /// </summary>
        private static XElement eventDefinitions;
        /// <summary>
        /// Filled first by the static constructor and not changed afterward. It is the source for
        /// GetResponseName and, once inverted, for FindResponseEnum.
        /// </summary>
        private static Dictionary<ResponseEnum, string> responseNames;

        /// <summary>
        /// This map and responsesByEnum hold the same Response objects and are filled together by
        /// LoadResponses.
        /// </summary>
        private static Dictionary<string, Response> responsesByKey;
        private static Dictionary<ResponseEnum, Response> responsesByEnum;

        /// <summary>
        /// Null until FindResponseEnum first runs, and after that the inverse of responseNames.
        /// </summary>
        private static Dictionary<string, ResponseEnum> responseEnumsByName;

        /// <summary>
        /// Root element of the response catalog, read by LoadManikinGroups, LoadManikinValues and
        /// LoadResponses.
        /// </summary>
        private static XElement responseDefinitions;

        /// <summary>
        /// Master map from event key to EventInfoType. GetEventInfos hands out copies of it.
        /// </summary>
        private static Dictionary<string, EventInfoType> eventInfos;

        /// <summary>
        /// GetManikinGroups returns this instance directly, so caller changes persist here.
        /// </summary>
        private static Dictionary<string, List<ManikinNameEnum>> manikinGroups;

        /// <summary>
        /// Holds one number per manikin and stays empty when the response catalog lacks the section
        /// LoadManikinValues looks for.
        /// </summary>
        private static Dictionary<ManikinNameEnum, double> manikinValues;
    }
}
