/*
 * Holds every fixed string the launcher uses as a parameterless static method that returns a
 * constant: file and folder names, SQL statements with their parameter and column names,
 * Portuguese user messages, format strings, registry and INI names, and the database connection
 * string. That connection string signs in with the Windows account and allows several open readers
 * on one connection. Entries sit under comments naming the window that uses them, so a query and
 * the names its caller binds or reads are next to each other. Several texts appear twice under
 * different numbers, such as "fpas_ques", "@nome" and "Launcher", so editing one copy leaves the
 * other unchanged.
 */
namespace App.Strings;

/// <summary>
/// The launcher's texts, queries, keys and settings, one method an entry, named by number.
/// </summary>
public static class StringTable
{
    // Download: Launcher/Config.ini, as the program's start reads it.
    public static string GetText0() => ".";
    public static string GetText1() => "Launcher";
    public static string GetText2() => "Config.ini";
    /// <summary>
    /// The next entry is this prefix with "ok" appended, so a test on the prefix alone matches both
    /// the plain and the completed line.
    /// </summary>
    public static string GetText3() => "files=";
    public static string GetText4() => "files=ok";
    /// <summary>
    /// Both messages end in ": ", so the missing path or the error text can be appended directly.
    /// </summary>
    public static string GetText5() => "Arquivo de configuração não encontrado: ";
    public static string GetText6() => "Erro ao atualizar a configuração: ";

    // Download: Google Drive credentials; the server's owner replaces these placeholders.
    public static string GetText8() => "{\"installed\":{\"client_id\":\"YOUR_CLIENT_ID\",\"client_secret\":\"YOUR_CLIENT_SECRET\"}}";
    public static string GetText9() => "YOUR_ACCESS_TOKEN";
    /// <summary>
    /// Scheme name sent before the access token in an HTTP Authorization header.
    /// </summary>
    public static string GetText10() => "Bearer";
    public static string GetText11() => "YOUR_REFRESH_TOKEN";
    /// <summary>
    /// The standard read-only Google Drive OAuth scope, which lets the app download files but not
    /// change them.
    /// </summary>
    public static string GetText12() => "https://www.googleapis.com/auth/drive.readonly";
    /// <summary>
    /// An ISO 8601 date-time with no offset, so it carries no time zone of its own.
    /// </summary>
    public static string GetText13() => "2025-01-01T00:00:00";

    // EditarInfo
    public static string GetText14() => "SELECT fpas_ques, sno__numb FROM MEMB_INFO WHERE memb___id = @membId";
    /// <summary>
    /// The one parameter name used by every EditarInfo and Painel query that filters on memb___id.
    /// </summary>
    public static string GetText15() => "@membId";
    public static string GetText16() => "fpas_ques";
    public static string GetText17() => "sno__numb";
    public static string GetText18() => "Conta não encontrada.";
    /// <summary>
    /// Six and five zeros, the same padding that the Registro insert places around the Personal ID
    /// in sno__numb. For example, an ID of 1234567 is stored as 000000123456700000, and removing
    /// these two pieces gives the ID back.
    /// </summary>
    public static string GetText19() => "000000";
    public static string GetText20() => "00000";
    /// <summary>
    /// Also reads the stored password and e-mail, which the messages below compare against what the
    /// user typed.
    /// </summary>
    public static string GetText21() => "SELECT fpas_ques, mail_addr, memb__pwd, sno__numb FROM MEMB_INFO WHERE memb___id = @membId";
    public static string GetText22() => "fpas_ques";
    public static string GetText23() => "mail_addr";
    public static string GetText24() => "memb__pwd";
    /// <summary>
    /// Sets bloc_code to 1 and bloc_date to one day after the database server's clock, not the
    /// client's. Run at noon, the block date is noon the next day.
    /// </summary>
    public static string GetText25() => "UPDATE MEMB_INFO SET bloc_code = 1, bloc_date = DATEADD(DAY, 1, GETDATE()) WHERE memb___id = @membId";
    public static string GetText26() => "Conta bloqueada por excesso de tentativas com a senha incorreta.";
    public static string GetText27() => "Senha atual incorreta.";
    public static string GetText28() => "O e-mail atual não confere.";
    /// <summary>
    /// Each domain includes the "@", so an ends-with test also rejects a longer domain that merely
    /// ends in the same letters.
    /// </summary>
    public static string GetText29() => "@gmail.com";
    public static string GetText30() => "@hotmail.com";
    public static string GetText31() => "@outlook.com";
    public static string GetText32() => "Domínio de e-mail não aceito.";
    public static string GetText33() => "O Personal ID antigo não confere.";
    /// <summary>
    /// Rewrites five columns in one statement, so the caller must pass every value, including any
    /// the user left unchanged. The two messages after it report whether any row changed.
    /// </summary>
    public static string GetText34() => "UPDATE MEMB_INFO SET memb_name = @nome, mail_addr = @email, sno__numb = @personalId, fpas_answ = @resposta, memb__pwd = @senha WHERE memb___id = @membId";
    public static string GetText35() => "@nome";
    public static string GetText36() => "@email";
    public static string GetText37() => "@personalId";
    public static string GetText38() => "@resposta";
    public static string GetText39() => "@senha";
    public static string GetText40() => "Informações atualizadas com sucesso.";
    public static string GetText41() => "Nenhuma informação foi atualizada.";

    // Painel
    public static string GetText43() => "SELECT i.memb_name, ISNULL(s.vip, 0) AS vip, ISNULL(s.EnddateVIP, GETDATE()) AS EnddateVIP, i.mail_addr, i.mail_chek, i.bloc_code, i.bloc_date, i.appl_days, i.Saldo FROM MEMB_INFO i LEFT JOIN MEMB_STAT s ON s.memb___id = i.memb___id WHERE i.memb___id = @membId";
    public static string GetText44() => "memb_name";
    /// <summary>
    /// The LEFT JOIN still returns accounts that have no MEMB_STAT row. In that case ISNULL gives
    /// vip 0 and EnddateVIP the server's current time, so neither field comes back as DBNull.
    /// </summary>
    public static string GetText45() => "vip";
    public static string GetText46() => "EnddateVIP";
    public static string GetText47() => "dd/MM/yyyy";
    public static string GetText48() => "mail_chek";
    /// <summary>
    /// Display words for mail_chek, for "no" and "yes".
    /// </summary>
    public static string GetText49() => "Não";
    public static string GetText50() => "Sim";
    public static string GetText51() => "bloc_code";
    public static string GetText52() => "bloc_date";
    public static string GetText53() => "appl_days";
    public static string GetText54() => "Saldo";
    /// <summary>
    /// N2 adds group separators and two decimals in the current culture. For example, 1234.5
    /// becomes "R$ 1,234.50" under en-US and "R$ 1.234,50" under pt-BR.
    /// </summary>
    public static string GetText55() => "R$ {0:N2}";
    /// <summary>
    /// This query has no join or ISNULL, so an account without a MEMB_STAT row returns no rows at
    /// all.
    /// </summary>
    public static string GetText56() => "SELECT ConnectTM, IP, ConnectStat FROM MEMB_STAT WHERE memb___id = @membId";
    public static string GetText57() => "ConnectTM";
    public static string GetText58() => "dd/MM/yyyy HH:mm";
    public static string GetText59() => "IP";
    public static string GetText60() => "ConnectStat";
    /// <summary>
    /// Status words shown for ConnectStat.
    /// </summary>
    public static string GetText61() => "Offline";
    public static string GetText62() => "Online";
    /// <summary>
    /// Reads a separate table, MEMB_NEW; an account with no row there returns nothing.
    /// </summary>
    public static string GetText63() => "SELECT Cash, Comprado FROM MEMB_NEW WHERE memb___id = @membId";
    public static string GetText64() => "Cash";
    public static string GetText65() => "Comprado";
    public static string GetText66() => "SELECT Points FROM MEMB_INFO WHERE memb___id = @membId";
    public static string GetText67() => "Points";

    // Registro
    public static string GetText69() => "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
    public static string GetText70() => "As senhas não conferem.";
    /// <summary>
    /// Caption shared by the Registro error dialogs; the success dialog uses "Sucesso" below.
    /// </summary>
    public static string GetText71() => "Erro";
    public static string GetText72() => "Os e-mails não conferem.";
    public static string GetText73() => "Código incorreto.";
    public static string GetText74() => "Você precisa aceitar os termos.";
    public static string GetText75() => "E-mail inválido ou domínio não aceito.";
    /// <summary>
    /// The OR lets one count cover both a taken login and a taken e-mail. Any nonzero result
    /// rejects the sign-up with one message that does not say which field clashed.
    /// </summary>
    public static string GetText76() => "SELECT COUNT(*) FROM MEMB_INFO WHERE memb___id = @login OR mail_addr = @email";
    public static string GetText77() => "@login";
    public static string GetText78() => "@email";
    public static string GetText79() => "Login ou e-mail já cadastrado.";
    public static string GetText80() => "INSERT INTO MEMB_INFO (memb___id, memb__pwd, memb_name, mail_addr, fpas_ques, fpas_answ, sno__numb) VALUES (@login, @senha, @nome, @email, @pergunta, @resposta, '000000' + @personalId + '00000')";
    public static string GetText81() => "@nome";
    public static string GetText82() => "@senha";
    public static string GetText83() => "@pergunta";
    public static string GetText84() => "@resposta";
    public static string GetText85() => "@personalId";
    public static string GetText86() => "Conta criada com sucesso!";
    public static string GetText87() => "Sucesso";
    /// <summary>
    /// Bare domains without "@", so the comparison needs the part after "@" separated out first.
    /// </summary>
    public static string GetText88() => "gmail.com";
    public static string GetText89() => "hotmail.com";
    public static string GetText90() => "outlook.com";

    // Shopping
    public static string GetText97() => "N";

    // Config
    public static string GetText170() => "640x480";
    /// <summary>
    /// Width comes before the "x" and height after it.
    /// </summary>
    public static string GetText171() => "800x600";
    public static string GetText172() => "1024x768";
    public static string GetText173() => "1280x1024";
    public static string GetText174() => "1366x768";
    public static string GetText175() => "1440x900";
    public static string GetText176() => "1600x900";
    public static string GetText177() => "1680x1050";
    public static string GetText178() => "1920x1080";
    public static string GetText179() => "Português";
    /// <summary>
    /// Each short code follows the display name it belongs to.
    /// </summary>
    public static string GetText180() => "Por";
    public static string GetText181() => "English";
    public static string GetText182() => "Eng";
    public static string GetText183() => "Español";
    public static string GetText184() => "Spn";
    /// <summary>
    /// A verbatim string, so the backslashes stay literal in the registry subkey path; the hive is
    /// not part of this string.
    /// </summary>
    public static string GetText185() => @"Software\Webzen\Mu\Config";
    /// <summary>
    /// Value names read and written under the registry key above.
    /// </summary>
    public static string GetText186() => "Resolution";
    public static string GetText187() => "LangSelection";
    public static string GetText188() => "SoundOnOff";
    public static string GetText189() => "MusicOnOff";
    public static string GetText190() => "WindowMode";
    public static string GetText191() => "Configurações salvas com sucesso!";
    public static string GetText192() => "Configurações";

    // ConnectionManager: the game's database on this computer.
    public static string GetText194() => "Data Source=localhost;Initial Catalog=MuOnline;Integrated Security=True;MultipleActiveResultSets=True";

    // Doacao
    public static string GetText195() => "Nenhum usuário logado (";
    /// <summary>
    /// These two texts enclose the login. A null login concatenates as empty, giving "Nenhum
    /// usuário logado (). Faça o login primeiro."
    /// </summary>
    public static string GetText196() => "). Faça o login primeiro.";

    // Graficos: keys as the labels of Graficos.xaml.
    public static string GetText198() => "Graphics.ini";
    /// <summary>
    /// Keys are listed in the order of the window's labels, which differs from the order in which
    /// the lines below are written.
    /// </summary>
    public static string GetText199() => "Anisotropy";
    public static string GetText200() => "BloomSteps";
    public static string GetText201() => "BloomScale";
    public static string GetText202() => "Saturation";
    public static string GetText203() => "MotionBlur";
    public static string GetText204() => "MaxAnisotropy";
    public static string GetText205() => "RenderFrame";
    public static string GetText206() => "Multisample";
    public static string GetText207() => "BloomDarken";
    public static string GetText208() => "EmbossScale";
    public static string GetText209() => "ZTrickFix";
    public static string GetText210() => "SSAOScale";
    public static string GetText211() => "Lightness";
    public static string GetText212() => "MultisampleHint";
    public static string GetText213() => "Bloom";
    public static string GetText214() => "SSAO";
    public static string GetText215() => "SSAOMinZ";
    public static string GetText216() => "SSAOMaxZ";
    public static string GetText217() => "DOFSpeed";
    public static string GetText218() => "DOFScale";
    public static string GetText219() => "Priority";
    public static string GetText220() => "Hue";
    public static string GetText221() => "DOF";
    public static string GetText222() => "Emboss";
    public static string GetText223() => "DOFMinZ";
    public static string GetText224() => "Enabled";
    /// <summary>
    /// Section header for the two texture lines that follow; "[Effects]" starts the section holding
    /// all the other keys.
    /// </summary>
    public static string GetText225() => "[Texture]";
    /// <summary>
    /// Filled with string.Format in the current culture, so a value such as 1.5 is written as "1,5"
    /// under pt-BR.
    /// </summary>
    public static string GetText226() => "Anisotropy={0}";
    public static string GetText227() => "MaxAnisotropy={0}";
    public static string GetText228() => "[Effects]";
    public static string GetText229() => "RenderFrame={0}";
    public static string GetText230() => "ZTrickFix={0}";
    public static string GetText231() => "Multisample={0}";
    public static string GetText232() => "MultisampleHint={0}";
    public static string GetText233() => "Bloom={0}";
    public static string GetText234() => "BloomSteps={0}";
    public static string GetText235() => "BloomDarken={0}";
    public static string GetText236() => "BloomScale={0}";
    public static string GetText237() => "SSAO={0}";
    public static string GetText238() => "SSAOScale={0}";
    public static string GetText239() => "SSAOMinZ={0}";
    public static string GetText240() => "SSAOMaxZ={0}";
    public static string GetText241() => "Hue={0}";
    public static string GetText242() => "Saturation={0}";
    public static string GetText243() => "Lightness={0}";
    public static string GetText244() => "Emboss={0}";
    public static string GetText245() => "EmbossScale={0}";
    public static string GetText246() => "DOF={0}";
    public static string GetText247() => "DOFMinZ={0}";
    public static string GetText248() => "DOFSpeed={0}";
    public static string GetText249() => "DOFScale={0}";
    public static string GetText250() => "MotionBlur={0}";
    public static string GetText251() => "Enabled={0}";
    public static string GetText252() => "Priority={0}";
    public static string GetText253() => "Gráficos";

    // Download: progress, messages and the Drive file.
    public static string GetText279() => "Baixando: {0:F2}%";
    /// <summary>
    /// F2 rounds to two decimals, so 42.456 shows as "Baixando: 42.46%". The speed text after it is
    /// meant to be appended to this.
    /// </summary>
    public static string GetText280() => " - {0:F2} MB/s";
    public static string GetText281() => "Download concluído.";
    public static string GetText282() => "Falha no download: ";
    public static string GetText283() => "Instalando: {0}%";
    /// <summary>
    /// No format specifier, so the value is printed exactly as passed.
    /// </summary>
    public static string GetText284() => "/";
    public static string GetText285() => "Arquivo zip não encontrado.";
    public static string GetText286() => "Erro ao extrair os arquivos: ";
    public static string GetText287() => "Launcher";
    public static string GetText288() => "user";
    public static string GetText289() => "YOUR_DRIVE_FILE_ID";
    public static string GetText290() => "Orbital.zip";
    /// <summary>
    /// Name of the downloaded archive; the entry after it is the executable inside the installed
    /// files.
    /// </summary>
    public static string GetText291() => "main.exe";
    public static string GetText292() => "Erro: ";
}
