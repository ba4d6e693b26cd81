using DorteNex.L2_Device.Communication;
using DorteNex.L3_Transport.Command;
using DorteNex.L3_Transport.VialinkProtocol;
using UTILS;


namespace ZalleRex.L2_Device
{
	/// <summary>
	/// Readable state and commands of a magnetic module; concrete variants decide how each command
	/// is built and sent.
	/// </summary>
	public abstract class AbstractMag : Loggable
	{
		/// <summary>
		/// Groups the values sent together by SetHmiDefaults, so all six presets travel in one
		/// command.
		/// </summary>
		public struct HmiDefaults
		{
			public ushort LowMagneticPosition { get; set; }
			public ushort HighMagneticPosition { get; set; }
			public ushort Temperature1 { get; set; }
			public ushort Temperature2 { get; set; }
			public ushort Temperature3 { get; set; }
			/// <summary>
			/// Carried as ushort here, but HeatMag narrows it to a byte when sending, so only the
			/// low eight bits reach the module.
			/// </summary>
			public ushort MaximalFanPower { get; set; }
		}

		/// <summary>
		/// Link used by every command method; implementations send through it with null-conditional
		/// calls, so a null device sends nothing.
		/// </summary>
		public abstract MasterDevice ComDevice { get; set; }
		//<summary>Das Statuswort gemäß Master-Slave Protokoll. Jeder nicht-Null-Werte deklariert einen Fehlerzustand.</summary>
		public abstract int StatusCode { get; set; }
		/// <summary>
		/// Kept separate from StatusCode; a maintainer should not merge the two when reading
		/// replies.
		/// </summary>
		public abstract ushort SystemErrorCode { get; set; }
		//<summary>Die auf der Baugruppe hinterlegte Seriennummer.</summary>
		public abstract string Serial { get; set; }
		//<summary>Typische Bezeichnung des Produkts für die Identifikation im Kontext von Konfigurationsprozessen.</summary>
		public abstract string Owner { get; set; }
		//<summary>Vollständige Firmware-Bezeichnung.</summary>
		public abstract System.Version Firmware { get; set; }
		//<summary>Bootloader-Version.</summary>
		public abstract System.Version Bootloader { get; set; }
		//<summary>Typischer Produktname. Entspricht der vermarktungsfähigen Produktbezeichnung aus Sicht der Vertriebsbereiche.</summary>
		public abstract string ModuleType { get; set; }
		public abstract string Hardware { get;  set; }
		public abstract string FirmwareType { get; set; }
		//<summary>Unterstützte Protokolldefinition.</summary>
		public abstract System.Version ProtocolVersion { get; set; }
		//<summary>Die erste von zwei Stellen, die im folgenden Label gezeigt werden: "Manual Position (Mag1/Therm) / (Mag2)"</summary>
		public abstract ushort LowMagneticPosition { get; set; }
		//<summary>Die zweite von zwei Stellen, die im folgenden Label gezeigt werden: "Manual Position (Mag1/Therm) / (Mag2)"</summary>
		public abstract ushort HighMagneticPosition { get; set; }
		//<summary>Die erste von drei Stellen, die im folgenden Label gezeigt werden: "Set Temperature (1/3/70) (2/10/75) (3/20/80)"</summary>
		public abstract ushort TemperatureThreshold1 { get; set; }
		//<summary>Die zweite von drei Stellen, die im folgenden Label gezeigt werden: "Set Temperature (1/3/70) (2/10/75) (3/20/80)"</summary>
		public abstract ushort TemperatureThreshold2 { get; set; }
		//<summary>Die ternäre Stelle der Temperatur-assoziierten Voreinstellungswerte.</summary>
		public abstract ushort TemperatureThreshold3 { get; set; }
		//<summary>Maximalstärke des Lüfters.</summary>
		public abstract ushort MaximalFanPower { get; set; }
		//<summary>Rotiert der Zusatzmagnet und wenn ja, in welcher Richtung?</summary>
		public abstract string MotorState { get; set; }
		//<summary>Ist das Heizelement eingeschaltet?</summary>
		public abstract string HeaterState { get; set; }
		/// <summary>
		/// Measured position, as opposed to TargetMagneticPosition, which is the position being
		/// driven to.
		/// </summary>
		public abstract ushort ActualMagneticPosition { get; set; }
		//<summary>Die prozessuale Positionsangabe des Zusatzmagneten, angelehnt an die Magnet-1-HOME-Position.</summary>
		public abstract ushort TargetMagneticPosition { get; set; }
		public abstract string LogicalPositionForLed { get; set; }
		public abstract ushort SampleTemperature { get; set; }
		/// <summary>
		/// Distinct from SampleTemperature; keep both, since they carry the raw and the filtered
		/// reading.
		/// </summary>
		public abstract ushort FilteredSampleTemperature { get; set; }
		public abstract ushort TargetTemperature { get; set; }
		//<summary>Ist der der HMI-Controller zurzeit vom Host gelockt?</summary>
		public abstract bool HmiLockState { get; set; }
		public abstract bool MagnetsInitialized { get; set; }
		public abstract bool TempControlInitialized { get; set; }
		public abstract Buttons ButtonState { get; set; }
		public abstract bool IsHomeSensorStateActive { get; set; }
		public abstract ushort AbsolutePosition { get; set; }
		public abstract string BluetoothName { get; set; }
		public abstract FanSpeed FanSpeed { get; set; }
		public abstract uint CounterHeatingActivation { get; set; }
		public abstract uint CounterCoolingActivation { get; set; }
		public abstract uint TimeHeatingActivation { get; set; }
		public abstract uint TimeCoolingActivation { get; set; }
		public abstract uint CounterMotorActivation { get; set; }
		public abstract uint CounterPersistentSavings { get; set; }
		public abstract uint CounterErrors { get; set; }
		public abstract uint CounterOnOffButtonPresses { get; set; }
		public abstract uint CounterPositionButtonPresses { get; set; }
		public abstract uint CounterTemperatureButtonPresses { get; set; }
		//<summary>Die akkumulierte Einschaltzeit der Baugruppe in Sekunden.</summary>
		public abstract uint CounterTotalOnTime { get; set; }
		public abstract string PersistentCategory { get; set; }
		public abstract ushort FanPWM { get; set; }
		public abstract ushort HeaterPWM { get; set; }
		public abstract WhiteLeds WhiteLeds { get; set; }
		public abstract RGBLeds RGBLeds { get; set; }
		public abstract short CalibrationParameterMagneticPosition { get; set; }
		//<summary>Service Mode ist ein Sonder-Mode für die Produktion. Er deaktiviert interne Fehlerquellen und externe Bedien-Schnittstellen.</summary>
		public abstract bool ServiceModeActive { get; set; }

		/// <summary>
		/// Fills a command object with the data this module reports for an info request.
		/// </summary>
		public abstract void InitializeInfoCommandData(AbstractCommand command);
		public abstract void GetInfo();
		public abstract void TerminateCommunication();
		public abstract void ResetIntoBootloader();
		public abstract void GetStatusZalleRex();
		/// <summary>
		/// Writes the chosen category of parameters to non-volatile storage on the module.
		/// </summary>
		public abstract void SaveParameterPersistently(PersistentCategory persistentCategory);
		//<summary>Schaltet das Modul in den Power-Off-Zustand.</summary>
		public abstract void PowerOff();
		/// <summary>
		/// The two flags select independently whether the magnets, the temperature control, or both
		/// are initialized.
		/// </summary>
		public abstract void SetActionInitialize(bool initializeMagnets, bool initializeTempControl);
		public abstract void SetActionMove(ushort absolutePosition);
		/// <summary>
		/// Sets the heating target together with the fan ceiling, so both travel in a single
		/// command.
		/// </summary>
		public abstract void SetActionTemperature(ushort targetTemperature, ushort maxFanPower);
		public abstract void GetHmiDefaults();
		public abstract void SetHmiDefaults(HmiDefaults values);
		public abstract void SetHmiLockState(bool IsLocked);
		public abstract void SetBluetoothName(string name);
		public abstract void GetBluetoothName();
		public abstract void GetSensorState();
		public abstract void GetCycleCounterValue();
		public abstract void ResetError();
		public abstract void SetServiceMode(bool serviceModeActive);
		//<summary>Factory settings command defines the settings to restart with default factory config afterwards.</summary>
		public abstract void SetFactorySettings(string serial, ModuleType moduleType);
		public abstract void SetThermalActuator(ushort fanPWM, ushort heaterPWM);
		public abstract void SetLed(WhiteLeds whiteLeds, RGBLeds rgbLeds);
		/// <summary>
		/// Checks the actual fan speed against the expected value given by the caller.
		/// </summary>
		public abstract void CheckFanSpeed(ushort expectedFanSpeed);
		public abstract void SetBuzzer(bool isBuzzerOn);
		public abstract void GetCalibrationParameter();
		public abstract void SetCalibrationParameter(short magneticPosition);
	}
}
