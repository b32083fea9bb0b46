SELECT COUNT(*) FROM Login WHERE UPPER(Login) = UPPER(@Login) AND IdLogin <> ISNULL(@IdLogin, -1)
