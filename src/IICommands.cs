/*
 * Declares three interfaces: nine parameterless command actions, a setter that takes a TreeData
 * list, and nine bool queries.
 */
namespace IPDiscovery
{
	using System.Collections.Generic;

	internal interface ICommands
	{
		void RunMode();
		void StopMode();
		void Download();
		void Upload();
		void FlashLED();
		void ResetToFactoryDefaults();

		void Import();
		void Export();

		void BugCapture();

	}

	internal interface IDataProperties
	{

		void SetData(List<TreeData> aData);

	}

	/// <summary>
	/// Each query here has the same name as one ICommands action, prefixed with Can.
	/// </summary>
	internal interface IUpdateCommands
	{
		
		bool CanRunMode();
		bool CanStopMode();
		bool CanDownload();
		bool CanUpload();
		bool CanFlashLED();
		bool CanResetToFactoryDefaults();

		bool CanImport();
		bool CanExport();

		bool CanBugCapture();

	}
}
