namespace ScanClient {
	enum CommandType {
		OPERATION,
		ASK,
		SET
	}
	enum AnalyseFormat {
		UTF,
		UNICODE,
		GBK
	}
	/// <summary>
	/// Each member's value equals the ASCII control code of the same name.
	/// </summary>
	enum end_char{
		NAK = 0x15,
		ACK = 0x06,
		ENQ = 0x05
	}
	enum SCANDEVICETYPE {
		VS,
		SUPERCOM,
		XML
	}
}
